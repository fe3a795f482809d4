// Drives the start's own scene code with its commands, as a player would, and reads what it prints.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
  readonly StringWriter output = new StringWriter();

  /// <summary>Scene 0 is built and no frame has run; other scripts' flags are at their start values.</summary>
  protected Game()
  {
    Console.SetOut(this.output);
    PlayerPrefs.DeleteAll();
    Time.time = 0f;
    menu.isQuit = false;
    HeliInstantiate.isRotateTowardsPlayer = false;
    HeliInstantiate.isNextBox = false;
    HelicopterGun.isWait = false;
    HelicopterGun.isFire = true;
    PlayerRotation.heliPower = 25;
    Scenes.Start();
  }

  /// <summary>Runs the commands and returns what they printed.</summary>
  protected string Run(params string[] commands)
  {
    this.output.GetStringBuilder().Clear();
    foreach (string command in commands)
      Program.Run(command);
    return this.output.ToString();
  }

  protected string[] Screen() => this.Run("screen").Split(Environment.NewLine);

  /// <summary>The named object, active or not.</summary>
  protected static GameObject Find(string name) => Host.objects.Find(g => g.name == name);

  protected static int Count(string text, string part) => text.Split(part).Length - 1;
}
