/*
 * Spins the fans like the other script. While HeliInstantiate.isRotateTowardsPlayer and the static
 * isWait flag are both set, it also shows the muzzle flash and fires a reused bullet object. Fire
 * clears the static isFire flag when it starts, so later frames do not begin another shot until
 * other code sets the flag again. Each shot activates the bullet, aims it, pushes it, then hides
 * it and moves it back near the muzzle two seconds later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HelicopterGun : MonoBehaviour
{
  public GameObject backFan;
  public GameObject topfan;
  public float wingsSpeed = 1000f;
  public GameObject heliMuzzelFlash;
  public GameObject prefebgunBullet;
  public GameObject gunBullet;
  [NonSerialized]
  public static bool isWait;
  [NonSerialized]
  public static bool isFire = true;
  public int waitTime;
  public GameObject targetPoint;

  public void Update()
  {
    this.backFan.transform.Rotate(this.wingsSpeed * Time.deltaTime, 0.0f, 0.0f);
    this.topfan.transform.Rotate(0.0f, 0.0f, this.wingsSpeed * Time.deltaTime);
    if (HeliInstantiate.isRotateTowardsPlayer && HelicopterGun.isWait)
    {
      this.transform.Find("Gun/muzzleFlash").gameObject.SetActive(true);
      // Only the sound child under the flash is switched off here; nothing in this script turns it
      // back on.
      if (PlayerPrefs.GetString("SoundOn") == "False")
        this.transform.Find("Gun/muzzleFlash/HeliGunSound").gameObject.SetActive(false);
      if (HelicopterGun.isFire)
        this.StartCoroutine(this.Fire());
    }
    if (HeliInstantiate.isRotateTowardsPlayer)
      return;
    this.transform.Find("Gun/muzzleFlash").gameObject.SetActive(false);
  }

  public IEnumerator Fire()
  {
    HelicopterGun.isFire = false;
    this.prefebgunBullet.SetActive(true);
    // The bullet turns by Time.deltaTime times 2 of the way toward the target: a 0.016 s frame
    // gives 0.032, about 3%.
    Quaternion targetRotation = Quaternion.LookRotation(this.targetPoint.transform.position - this.prefebgunBullet.gameObject.transform.position, Vector3.up);
    this.prefebgunBullet.transform.rotation = Quaternion.Slerp(this.prefebgunBullet.transform.rotation, targetRotation, Time.deltaTime * 2f);
    // The force follows the helicopter's forward axis in world space, not the bullet's own facing.
    this.prefebgunBullet.rigidbody.AddForce(this.transform.TransformDirection(Vector3.forward * 50000f));
    yield return new WaitForSeconds(2f);
    this.prefebgunBullet.SetActive(false);
    // Resets the bullet 5 units above the muzzle flash for its next use.
    this.prefebgunBullet.transform.position = this.heliMuzzelFlash.transform.position + new Vector3(0.0f, 5f, 0.0f);
  }
}
