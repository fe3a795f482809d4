/*
 * Tests the two helicopter scripts in scene 1 by running console commands through the shared Game
 * base and then checking rotor rotations, whether child objects are active, and the bullet's force
 * and position. Each test first sets the static flags the scripts read, such as
 * HeliInstantiate.isRotateTowardsPlayer, HelicopterGun.isWait and the SoundOn preference. It then
 * runs frames with wait or tap and checks the parts it reaches through Find and Transform.Find.
 */
using System;
using UnityEngine;
using Xunit;

public class HelicopterTests : Game
{
  public HelicopterTests()
  {
    // Three frames on the menu, a tap at GUI point (1000, 540), which is touch (1000, 180), then
    // three more frames. Every test below finds Heli22 or Apache(Clone), which exist only once the
    // menu has asked for a level other than 0.
    this.Run("wait 0.1", "tap 1000 540", "wait 0.1");
  }

  static GameObject Part(string helicopter, string path) => Find(helicopter).transform.Find(path).gameObject;

  /// <summary>
  /// A rotation and its negation turn a vector the same way, so the test compares the absolute 4D
  /// dot product with 1 to four decimals rather than the components.
  /// </summary>
  static void AssertTurned(Quaternion before, Quaternion euler, Quaternion after)
  {
    Quaternion expected = before * euler;
    Assert.Equal(1f, Math.Abs(expected.x * after.x + expected.y * after.y + expected.z * after.z + expected.w * after.w), 4);
  }

  [Theory]
  [InlineData("Apache(Clone)")]
  [InlineData("Heli22")]
  public void RotorsTurnByWingsSpeedEachFrame(string helicopter)
  {
    Quaternion back = Part(helicopter, "backFan").transform.rotation;
    Quaternion top = Part(helicopter, "topfan").transform.rotation;
    // 0.03 seconds × 30 rounds to one frame.
    this.Run("wait 0.03");
    // 1000 × 1/30 ≈ 33.3 degrees in that one frame, applied about the fan's own x axis for backFan
    // and its own z axis for topfan.
    float step = 1000f * Time.deltaTime;
    AssertTurned(back, Quaternion.Euler(step, 0f, 0f), Part(helicopter, "backFan").transform.rotation);
    AssertTurned(top, Quaternion.Euler(0f, 0f, step), Part(helicopter, "topfan").transform.rotation);
  }

  [Fact]
  public void WingSpinTurnedTowardThePlayerTheFlashBlinksAndTheGunSoundPlays()
  {
    HeliInstantiate.isRotateTowardsPlayer = true;
    // 27 frames, enough for the flash and the sound to come on; the five single frames after that
    // must put the flash out at least once.
    this.Run("wait 0.9");
    Assert.True(Part("Apache(Clone)", "Gun/muzzleFlash").activeSelf);
    Assert.True(Part("Apache(Clone)", "Gun/HeliGunSound").activeSelf);
    bool putOut = false;
    for (int frame = 0; frame < 5; frame++)
    {
      this.Run("wait 0.03");
      putOut |= !Part("Apache(Clone)", "Gun/muzzleFlash").activeSelf;
    }
    Assert.True(putOut);
  }

  [Fact]
  public void WingSpinGunSoundIsOffWithSoundOffTurnedAwayOrPaused()
  {
    PlayerPrefs.SetString("SoundOn", "False");
    HeliInstantiate.isRotateTowardsPlayer = true;
    this.Run("wait 0.03");
    Assert.False(Part("Apache(Clone)", "Gun/HeliGunSound").activeSelf);
    PlayerPrefs.SetString("SoundOn", "True");
    this.Run("wait 0.03");
    Assert.True(Part("Apache(Clone)", "Gun/HeliGunSound").activeSelf);
    // A tap near the top right (touch 1230, 670) must silence the gun, and the tap near the centre
    // on the next line must bring it back.
    this.Run("tap 1230 50", "wait 0.03");
    Assert.False(Part("Apache(Clone)", "Gun/HeliGunSound").activeSelf);
    this.Run("tap 650 340", "wait 0.03");
    Assert.True(Part("Apache(Clone)", "Gun/HeliGunSound").activeSelf);
    HeliInstantiate.isRotateTowardsPlayer = false;
    this.Run("tap 1230 50");
    Assert.False(Part("Apache(Clone)", "Gun/HeliGunSound").activeSelf);
    Assert.False(Part("Apache(Clone)", "Gun/muzzleFlash").activeSelf);
  }

  [Fact]
  public void HelicopterGunTurnedTowardThePlayerAndWaitingItFiresOneBulletThatIsParkedTwoSecondsLater()
  {
    HelicopterGun gun = Find("Heli22").GetComponent<HelicopterGun>();
    GameObject bullet = gun.prefebgunBullet;
    Vector3 toTarget = (Find("Main Camera").transform.position - bullet.transform.position).normalized;
    HeliInstantiate.isRotateTowardsPlayer = true;
    HelicopterGun.isWait = true;
    this.Run("wait 0.03");
    Assert.True(Part("Heli22", "Gun/muzzleFlash").activeSelf);
    Assert.True(bullet.activeSelf);
    float aim = Vector3.Dot(bullet.transform.rotation * Vector3.forward, toTarget);
    // The bullet must face the player more closely than world forward does, yet not fully (below
    // 0.999), so it has turned only part of the way.
    Assert.InRange(aim, Vector3.Dot(Vector3.forward, toTarget) + 0.001f, 0.999f);
    Vector3 push = gun.transform.TransformDirection(Vector3.forward * 50000f);
    this.Run("wait 1");
    // After 30 frames the summed force equals exactly one push at one decimal, so only one bullet
    // was fired.
    Assert.Equal(push.ToString(), bullet.rigidbody.force.ToString());
    // Another 33 frames bring the total past two seconds from the shot.
    this.Run("wait 1.1");
    Assert.False(bullet.activeSelf);
    Assert.Equal((gun.heliMuzzelFlash.transform.position + new Vector3(0f, 5f, 0f)).ToString(), bullet.transform.position.ToString());
  }

  [Fact]
  public void HelicopterGunSoundIsOffWithSoundOffAndTheFlashIsOffTurnedAway()
  {
    PlayerPrefs.SetString("SoundOn", "False");
    HeliInstantiate.isRotateTowardsPlayer = true;
    HelicopterGun.isWait = true;
    this.Run("wait 0.03");
    // For Heli22 the sound sits under muzzleFlash, not beside it as on the Apache.
    Assert.False(Part("Heli22", "Gun/muzzleFlash/HeliGunSound").activeSelf);
    HeliInstantiate.isRotateTowardsPlayer = false;
    this.Run("wait 0.03");
    Assert.False(Part("Heli22", "Gun/muzzleFlash").activeSelf);
  }
}
