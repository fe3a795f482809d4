/*
 * Plays scripted level sessions against the game's scripts and checks what they print, draw and
 * change. Each test starts the level with Play, which taps the menu's mission button, and then
 * drives input through Run steps: wait, tap, hold, aim and key. Run returns the printed log, so
 * ads, sounds and scene loads are checked as text. Screen lists the GUI calls drawn, and Find,
 * Host.objects and the static fields show scene state afterwards.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
  /// <summary>
  /// Fire button centre. It falls inside the texFire rectangle drawn at x 1104 to 1260 and y 468 to
  /// 624.
  /// </summary>
  const string Fire = "tap 1180 560";

  /// <summary>
  /// Both properties look the component up on "Main Camera" at each access, so they also work after
  /// a scene load.
  /// </summary>
  PlayerRotation Player => Find("Main Camera").GetComponent<PlayerRotation>();
  PlayerProperties Properties => Find("Main Camera").GetComponent<PlayerProperties>();

  /// <summary>The menu's mission button, then the level's first frames.</summary>
  string Play() => this.Run("wait 0.1", "tap 1000 540", "wait 0.1");

  [Fact]
  public void StartAsksForAnAdSelectsTheGunLoadsTheHudAndSizesTheFonts()
  {
    // The menu and the level each request an interstitial, so Play's log holds the request twice.
    Assert.Equal(2, Count(this.Play(), "Admob RequestInterstitial"));
    Assert.Equal(this.Player.WEAPON_GUN, this.Player.SelWeapon);
    Assert.Contains("button (1194, 14, 78, 78) texPause", this.Screen());
    Assert.Equal(new[] { 25, 39, 64 }, Array.ConvertAll(this.Player.guiSkin.customStyles, s => s.fontSize));
  }

  [Fact]
  public void HudDrawsTheCrosshairBothHealthBarFormulasAndTheFireButton()
  {
    this.Play();
    string[] screen = this.Screen();
    Assert.Contains("texture (623, 341, 32, 32) targetPointer", screen);
    // At 1000 health the bar is 199 wide, at 500 it is 97, and it returns to 199 once health is
    // back at 1000.
    Assert.Contains("texture (49, 39, 199, -18) clockFG", screen);
    Assert.Contains("texture (1104, 468, 156, 156) texFire", screen);
    this.Properties.playerHealth = 500;
    this.Run("hold 1180 560 0.1");
    screen = this.Screen();
    Assert.Contains("texture (49, 39, 97, -18) clockFG", screen);
    // While the button is held, the fire texture grows from 156 to 170 and its corner moves 5 up
    // and to the left.
    Assert.Contains("texture (1099, 463, 170, 170) texFire1", screen);
    this.Properties.playerHealth = 1000;
    this.Run("wait 0.03");
    Assert.Contains("texture (49, 39, 199, -18) clockFG", this.Screen());
  }

  [Fact]
  public void GunFiresFlamesBulletsAnimationSoundRecoilAndHitsAContainer()
  {
    this.Play();
    string printed = this.Run("aim Container", Fire);
    Assert.Contains("Sound FireSound", printed);
    Assert.Contains("Sound metalSound", printed);
    Assert.Equal(2, Host.objects.FindAll(g => g.name == "gunFireFlame(Clone)").Count);
    Vector3 force = Host.objects.Find(g => g.name == "gunBullet(Clone)").rigidbody.force;
    // The bullet's force is projected onto the camera-to-container direction and must come to
    // 20000, within 1.
    Assert.Equal(20000f, Vector3.Dot(force, (Find("Container").transform.position - Find("Main Camera").transform.position).normalized), 1f);
    Assert.True(this.Properties.AKGun.animation.isPlaying);
    // The character's height after recoil, checked to three decimals.
    Assert.Equal(2.05f, Find("character").transform.position.y, 3);
    Assert.NotNull(Find("prefebMetal(Clone)"));
  }

  [Theory]
  [InlineData("Tower", "prefebWood(Clone)")]
  [InlineData("Terrain", "prefebTerrain(Clone)")]
  public void GunHitLeavesItsEffect(string target, string effect)
  {
    this.Play();
    this.Run("aim " + target, Fire);
    Assert.NotNull(Find(effect));
  }

  [Fact]
  public void GunHitOnHealthHidesThePickupAndRestoresHealth()
  {
    this.Play();
    this.Properties.playerHealth = 300;
    this.Run("aim Health", Fire);
    Assert.False(Find("Health").activeSelf);
    Assert.Equal(1000, this.Properties.playerHealth);
  }

  [Fact]
  public void GunHitsCountAHelicopterDownToItsExplosionAtZero()
  {
    this.Play();
    // The 0.4 second waits let the fire animation end, because a second shot is refused while it
    // plays. Two hits leave the helicopter's counter at 1, and the third hit downs it.
    this.Run("aim Heli11", Fire, "wait 0.4", Fire, "wait 0.4");
    Assert.True(Find("Heli11").activeSelf);
    Assert.Equal(1, this.Player.gunheliPower[0]);
    string printed = this.Run(Fire);
    Assert.False(Find("Heli11").activeSelf);
    Assert.NotNull(Find("prefabExplosion(Clone)"));
    Assert.Contains("Sound Bomb", printed);
  }

  [Fact]
  public void GunFiresNoSecondShotWhileFireAnimationPlaysAndIsSilentWithSoundOff()
  {
    this.Play();
    // The second Fire arrives while the animation still plays, so only one FireSound is printed.
    Assert.Equal(1, Count(this.Run("aim Tower", Fire, Fire), "Sound FireSound"));
    PlayerPrefs.SetString("SoundOn", "False");
    Assert.Equal(0, Count(this.Run("wait 0.4", Fire), "Sound FireSound"));
    // Both shots still hit, so two wood effects remain even though the second shot played no
    // sound.
    Assert.Equal(2, Host.objects.FindAll(g => g.name == "prefebWood(Clone)").Count);
  }

  [Fact]
  public void RocketLauncherFiresReloadsAndBlowsUpAHelicopterHalfASecondLater()
  {
    this.Play();
    // Tapping 80 350 selects the rocket launcher, and 80 260 selects the gun again.
    string printed = this.Run("tap 80 350", "aim Apache(Clone)", Fire);
    Assert.Contains("Sound RLFireSound", printed);
    Assert.True(Find("rlRocket(Clone)").rigidbody.force.magnitude > 4999f);
    // The launcher model stays hidden while it reloads and is shown again about 1.1 seconds after
    // the shot.
    Assert.False(Find("rlRocket").activeSelf);
    this.Run("wait 0.4");
    Assert.True(Find("Apache(Clone)").activeSelf);
    // The helicopter still stands 0.4 seconds after the shot and is gone by 0.6 seconds.
    Assert.Contains("Sound Bomb", this.Run("wait 0.2"));
    Assert.False(Find("Apache(Clone)").activeSelf);
    Assert.NotNull(Find("prefabExplosion(Clone)"));
    Assert.Equal(10, PlayerRotation.heliPower);
    this.Run("wait 0.5");
    Assert.True(Find("rlRocket").activeSelf);
  }

  [Fact]
  public void RocketFiresAtMostOnceASecondAndAContainerExplodesOneSecondBehindIt()
  {
    this.Play();
    Assert.Equal(1, Count(this.Run("tap 80 350", "aim Container", Fire, Fire), "Sound RLFireSound"));
    this.Run("wait 0.9");
    // The explosion has not appeared at 0.9 seconds but has by 1.05 seconds. It is placed 10 units
    // further along z than the hit point, and the positions are compared as text.
    Assert.Null(Find("prefabExplosion(Clone)"));
    this.Run("wait 0.15");
    Assert.Equal((PlayerRotation.hit.point + new Vector3(0f, 0f, 10f)).ToString(), Find("prefabExplosion(Clone)").transform.position.ToString());
    Assert.Equal(1, Count(this.Run(Fire), "Sound RLFireSound"));
    this.Run("wait 1.1");
    // A rocket fired 1.1 seconds later prints only the empty sound, and the launcher stays hidden.
    Assert.Equal("Sound EmptyBurstSound", this.Run(Fire).Trim());
    Assert.False(Find("rlRocket").activeSelf);
  }

  [Fact]
  public void RocketDownsItsOwnTargetWhenTheGunHitsAnotherBeforeItLands()
  {
    this.Play();
    // The rocket is fired at the helicopter, and the gun is then fired at the terrain before the
    // rocket lands.
    this.Run("tap 80 350", "aim Apache(Clone)", Fire, "tap 80 260", "aim Terrain", "wait 0.3", Fire, "wait 0.5");
    Assert.False(Find("Apache(Clone)").activeSelf);
    Assert.True(Find("Terrain").activeSelf);
  }

  [Fact]
  public void GunButtonHidesTheLauncherAndShowsTheGun()
  {
    this.Play();
    this.Run("tap 80 350");
    Assert.False(this.Properties.GunMachine.activeSelf);
    this.Run("tap 80 260");
    Assert.False(this.Properties.RL.activeSelf);
    Assert.True(this.Properties.GunMachine.activeSelf);
  }

  [Fact]
  public void PauseSendsOneAdByCountersAndResumes()
  {
    this.Play();
    // The pause button spans 1194 to 1272 by 14 to 92, so 1230 50 taps it.
    string printed = this.Run("tap 1230 50", "wait 0.5");
    Assert.Equal(1, Count(printed, "Admob"));
    Assert.Contains("Admob adds", printed);
    Assert.True(this.Player.isPause);
    Assert.False(Find("wayPoint").activeSelf);
    Assert.Contains("texture (256, 144, 768, 432) game-paused-bg", this.Screen());
    // This tap resumes the game from the pause panel.
    this.Run("tap 650 340");
    Assert.False(this.Player.isPause);
    Assert.True(Find("wayPoint").activeSelf);
    // The second pause shows an interstitial and nothing else.
    Assert.Equal("Admob ShowInterstitial", this.Run("tap 1230 50", "wait 0.1").Trim());
  }

  [Fact]
  public void PauseShowsNoPanelWhileTheNextBoxIsUp()
  {
    this.Play();
    // Setting this static flag keeps the pause panel and its ad from appearing.
    HeliInstantiate.isNextBox = true;
    Assert.DoesNotContain("Admob", this.Run("tap 1230 50"));
    Assert.DoesNotContain("texture (256, 144, 768, 432) game-paused-bg", this.Screen());
  }

  [Fact]
  public void EscapeSendsAnAdHidesTheWayPointAndShowsTheEscapePanel()
  {
    this.Play();
    Assert.Contains("Admob adds", this.Run("key Escape"));
    Assert.False(Find("wayPoint").activeSelf);
    // Escape shows its own panel but leaves isPause false.
    Assert.False(this.Player.isPause);
    Assert.Contains("button (474, 288, 358, 115) texResume", this.Screen());
    // The tap lands inside the texResume button, and the frame that follows redraws the screen
    // without the panel.
    this.Run("tap 650 340", "wait 0.03");
    Assert.True(Find("wayPoint").activeSelf);
    Assert.DoesNotContain("button (474, 288, 358, 115) texResume", this.Screen());
  }

  [Theory]
  [InlineData("tap 1230 50", "tap 460 470", "LoadLevel 1")]
  [InlineData("tap 1230 50", "tap 800 470", "LoadLevel 0")]
  [InlineData("key Escape", "tap 460 470", "LoadLevel 1")]
  [InlineData("key Escape", "tap 800 470", "LoadLevel 0")]
  public void PauseAndEscapePanelsRestartOrGoToTheMenu(string open, string button, string load)
  {
    this.Play();
    Assert.Contains(load, this.Run(open, button));
  }

  [Theory]
  [InlineData(1, "Admob ShowInterstitial")]
  [InlineData(2, "Admob heyz")]
  public void GameOverHidesBothWeaponsPausesAndSendsOneAd(int seed, string ad)
  {
    this.Play();
    // The seed picks which ad game over sends: seed 1 gives ShowInterstitial, and seed 2 gives
    // heyz.
    UnityEngine.Random.seed = seed;
    this.Properties.playerHealth = 0;
    string printed = this.Run("wait 0.2");
    Assert.Equal(1, Count(printed, "Admob"));
    Assert.Contains(ad, printed);
    Assert.False(this.Properties.GunMachine.activeSelf || this.Properties.RL.activeSelf);
    Assert.True(this.Player.isPause);
    string[] screen = this.Screen();
    Assert.Contains("texture (256, 144, 768, 432) game-over-bg", screen);
    Assert.DoesNotContain("texture (623, 341, 32, 32) targetPointer", screen);
  }

  [Fact]
  public void GameOverRestartSetsHideBannerAndMenuLoadsLevel0()
  {
    this.Play();
    // Negative health ends the game the same way zero does.
    this.Properties.playerHealth = -5;
    Assert.Contains("LoadLevel 1", this.Run("wait 0.1", "tap 460 410"));
    // Restarting from game over stores HideBanner as 1.
    Assert.Equal(1, PlayerPrefs.GetInt("HideBanner"));
    this.Run("wait 0.1");
    this.Properties.playerHealth = 0;
    Assert.Contains("LoadLevel 0", this.Run("wait 0.1", "tap 800 410"));
  }

  [Fact]
  public void HelicopterAudioComesBackOnWhileNotPaused()
  {
    this.Play();
    AudioSource audio = Find("Apache(Clone)").GetComponent<AudioSource>();
    Assert.True(audio.enabled);
    this.Run("tap 1230 50");
    // While paused, audio switched off by hand stays off over the next frames.
    audio.enabled = false;
    this.Run("wait 0.1");
    Assert.False(audio.enabled);
  }
}
