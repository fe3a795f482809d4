/*
 * Spins the helicopter's two fan objects every frame and drives the gun's muzzle flash and firing
 * sound from the static HeliInstantiate.isRotateTowardsPlayer flag. While that flag is set, each
 * Update starts a blink coroutine and turns the sound on, unless sound is off or the game is
 * paused. When the flag is cleared, both are hidden.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HeliMainWingSpin : MonoBehaviour
{
  public GameObject backFan;
  public GameObject topfan;
  public float wingsSpeed = 1000f;
  public GameObject heliMuzzelFlash;
  private GameObject prefebgunBullet;
  public GameObject gunBullet;
  [NonSerialized]
  public static bool isWait;
  [NonSerialized]
  public static bool isFire = true;
  public GameObject targetPoint;
  public PlayerRotation SPlayerRotation;

  public void Update()
  {
    if (this.SPlayerRotation.isPause)
      this.transform.Find("Gun/HeliGunSound").gameObject.SetActive(false);
    // Speed is degrees per second times frame time: at 1000 and a 0.02 s frame each fan turns 20
    // degrees.
    this.backFan.transform.Rotate(this.wingsSpeed * Time.deltaTime, 0.0f, 0.0f);
    this.topfan.transform.Rotate(0.0f, 0.0f, this.wingsSpeed * Time.deltaTime);
    if (HeliInstantiate.isRotateTowardsPlayer)
    {
      // This starts once per frame, so several blink coroutines can overlap.
      this.StartCoroutine(this.blink());
      if (PlayerPrefs.GetString("SoundOn") == "False" || this.SPlayerRotation.isPause)
        this.transform.Find("Gun/HeliGunSound").gameObject.SetActive(false);
      else
        this.transform.Find("Gun/HeliGunSound").gameObject.SetActive(true);
    }
    // While facing the player, Update stops here and keeps the states set above.
    if (HeliInstantiate.isRotateTowardsPlayer)
      return;
    this.transform.Find("Gun/muzzleFlash").gameObject.SetActive(false);
    this.transform.Find("Gun/HeliGunSound").gameObject.SetActive(false);
  }

  public IEnumerator blink()
  {
    this.transform.Find("Gun/muzzleFlash").gameObject.SetActive(true);
    yield return new WaitForSeconds(1f);
    this.transform.Find("Gun/muzzleFlash").gameObject.SetActive(false);
  }
}
