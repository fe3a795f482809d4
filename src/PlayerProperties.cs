using System;
using UnityEngine;

/// <summary>
/// The player's health, on the 0 to 1000 scale that the health bar reads, and the weapon models.
/// </summary>
[Serializable]
public class PlayerProperties : MonoBehaviour
{
  public int playerHealth = 1000;
  public GameObject AKGun;
  public GameObject RL;
  public GameObject GunMachine;
}
