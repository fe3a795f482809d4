using System;
using UnityEngine;

/// <summary>
/// The flags that the helicopter spawner shares with the other scripts: whether the helicopters
/// are turned toward the player, and whether the next box is up, which hides the pause panel.
/// </summary>
[Serializable]
public class HeliInstantiate : MonoBehaviour
{
  [NonSerialized]
  public static bool isRotateTowardsPlayer;
  [NonSerialized]
  public static bool isNextBox;
}
