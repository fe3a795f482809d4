// The start: a console host for the game's scripts. It builds scene 0 and runs one command a line
// from standard input (see Run), at 30 frames a second on a 1280 x 720 screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
  public static void Main()
  {
    Scenes.Start();
    string line;
    while ((line = Console.ReadLine()) != null)
      Run(line);
  }

  /// <summary>tap X Y, hold X Y SECONDS (GUI points), key Escape, wait SECONDS, aim NAME, screen, objects.</summary>
  public static void Run(string line)
  {
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (w.FirstOrDefault())
    {
      case "tap":
        Frames(1, Finger(w));
        break;
      case "hold":
        Frames(Seconds(w[3]), Finger(w));
        break;
      case "key":
        Host.key = Enum.Parse<KeyCode>(w[1]);
        Frames(1, null);
        break;
      case "wait":
        Frames(Seconds(w[1]), null);
        break;
      case "aim":
        // The player turns to face the named object.
        Transform camera = Camera.main.transform;
        camera.rotation = Quaternion.LookRotation(GameObject.Find(w[1]).transform.position - camera.position, Vector3.up);
        break;
      case "screen":
        Host.drawn.ForEach(Console.WriteLine);
        foreach (GUIText text in Host.objects.Where(g => g.activeSelf).Select(g => g.GetComponent<GUIText>()).Where(t => t != null))
          Console.WriteLine("text " + text.text);
        break;
      case "objects":
        foreach (GameObject g in Host.objects.Where(g => g.activeSelf))
          Console.WriteLine(g.name + " " + g.transform.position);
        break;
      default:
        Console.WriteLine("commands: tap X Y, hold X Y SECONDS, key Escape, wait SECONDS, aim NAME, screen, objects");
        break;
    }
  }

  /// <summary>A GUI point (origin top left) as a touch (origin bottom left).</summary>
  static Vector2 Finger(string[] w) => new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), Screen.height - float.Parse(w[2], CultureInfo.InvariantCulture));

  static int Seconds(string s) => Math.Max(1, (int) Math.Round(float.Parse(s, CultureInfo.InvariantCulture) * 30));

  static void Frames(int count, Vector2? finger)
  {
    for (int i = 0; i < count; i++)
    {
      Host.touch = finger;
      Host.touchBegan = i == 0 && finger != null;
      Scenes.Frame();
    }
    Host.touch = null;
  }
}
