/*
 * Drives the main menu through the same scripted input as the level tests and checks its settings,
 * texts and buttons. It covers the saved music and sound flags, the best-level text, the store,
 * share and play buttons, and the quit dialog with its ads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
  [Fact]
  public void StartNormalisesSettingsAsksForAnAdLoadsTexturesAndAddsASecondAdmob()
  {
    PlayerPrefs.SetString("MusicOn", "False");
    // MusicOn keeps "False", but the value "no" for SoundOn is reset to "True" at start.
    PlayerPrefs.SetString("SoundOn", "no");
    Assert.Contains("Admob RequestInterstitial", this.Run("wait 0.1"));
    Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
    Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
    Assert.Contains("button (845, 475, 410, 130) missionBtn", this.Screen());
    // Two objects named Admob must each carry an AdmobInterstitial component.
    Assert.Equal(2, Host.objects.FindAll(g => g.name == "Admob" && g.GetComponent<AdmobInterstitial>() != null).Count);
  }

  [Fact]
  public void BestLevelReadsHighscore()
  {
    this.Run("wait 0.1");
    // With no Highscore stored, the best level reads 0.
    Assert.Contains("text My Best : Level 0", this.Screen());
    PlayerPrefs.SetInt("Highscore", 7);
    this.Run("wait 0.1");
    Assert.Contains("text My Best : Level 7", this.Screen());
  }

  [Fact]
  public void MusicButtonFlipsMusicOnAndMenuAudioFollowsNextFrame()
  {
    this.Run("wait 0.1", "tap 80 300");
    Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
    // The setting flips right away, but MenuAudio follows only after one more frame.
    Assert.True(Find("MenuAudio").activeSelf);
    this.Run("wait 0.03");
    Assert.False(Find("MenuAudio").activeSelf);
    Assert.Contains("button (26, 274, 166, 101) musicOff", this.Screen());
    this.Run("tap 80 300", "wait 0.03");
    Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
    Assert.True(Find("MenuAudio").activeSelf);
  }

  [Fact]
  public void SoundButtonFlipsSoundOn()
  {
    this.Run("wait 0.1", "tap 80 430");
    Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
    this.Run("tap 80 430");
    Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
  }

  [Fact]
  public void PlayStartsTheIndicatorAndLoadsLevel1()
  {
    string printed = this.Run("wait 0.1", "tap 1000 540");
    // The line endings are made uniform, so the check can require the indicator to start directly
    // before the load.
    Assert.Contains("StartActivityIndicator Large\nLoadLevel 1", printed.ReplaceLineEndings("\n"));
    // Finding the level's camera shows that level 1 really loaded.
    Assert.NotNull(GameObject.Find("Main Camera"));
  }

  [Fact]
  public void ShareButtonCallsTheSharePlugIn()
  {
    Assert.Contains("Share sheet asked for", this.Run("wait 0.1", "tap 100 550"));
  }

  [Fact]
  public void StoreButtonsOpenTheirAddresses()
  {
    this.Run("wait 0.1");
    Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio+Games", this.Run("tap 350 550"));
    Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.helishooter", this.Run("tap 650 550"));
  }

  [Fact]
  public void EscapeTogglesTheQuitDialogWithOneAdPerMenu()
  {
    this.Run("wait 0.1");
    Assert.Contains("Admob ShowInterstitial", this.Run("key Escape"));
    Assert.Contains("texture (256, 144, 768, 432) texQuit", this.Screen());
    this.Run("key Escape");
    Assert.Contains("button (845, 475, 410, 130) missionBtn", this.Screen());
    // Escape opens the dialog again without a second ad, and 850 470 closes it.
    Assert.DoesNotContain("Admob", this.Run("key Escape", "tap 850 470"));
    Assert.False(menu.isQuit);
    // From the reopened dialog, 400 480 quits the game.
    Assert.Contains("Quit", this.Run("key Escape", "tap 400 480"));
  }
}
