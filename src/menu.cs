/*
 * Main-menu screen drawn with immediate-mode GUI. Start caches the screen size, stores MusicOn and
 * SoundOn as "True" or "False", and loads button textures. Update shows the best level, toggles
 * the static isQuit flag on Escape and switches menu music from MusicOn. OnGUI draws either the
 * main buttons or, while isQuit is set, a quit dialog. The main buttons flip the stored strings,
 * start level 1, open store pages or call sharing. The dialog also shows an interstitial ad, once
 * per menu instance.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class menu : MonoBehaviour
{
  private bool isPause;
  public GUIStyle missionBtn;
  public bool isadd = true;
  public GUIStyle musicOnText;
  public GUIStyle musicOffText;
  public GUIStyle texShare;
  public GUIStyle texApp;
  public GUIStyle texSoundOn;
  public GUIStyle texSoundOff;
  private Texture texTitle;
  private Texture texBG;
  private Texture texQuitBG;
  public GUIStyle texQuit;
  public GUIStyle texNo;
  public GUIText bestscoreLabel;
  public GUIStyle share;
  [NonSerialized]
  public static bool isQuit;
  public GUISkin mySkin;
  public Share shareClass;
  public int playerHealth;
  private float SW;
  private float SH;
  public GameObject MenuAudio;

  public void Start()
  {
    // Screen size is read once here, so every layout rect uses the size at Start.
    this.SW = Screen.width;
    this.SH = Screen.height;
    // Asks an existing object named Admob to request an interstitial, so one can be ready when the
    // quit dialog shows it.
    GameObject.Find("Admob").SendMessage("RequestInterstitial");
    // Any value other than "False", including a missing key, is saved as "True", so music defaults
    // to on.
    if (PlayerPrefs.GetString("MusicOn") == "False")
    {
      PlayerPrefs.SetString("MusicOn", "False");
      PlayerPrefs.Save();
    }
    else
    {
      PlayerPrefs.SetString("MusicOn", "True");
      PlayerPrefs.Save();
    }
    // The helicopter scripts compare SoundOn with "False" exactly, so it must hold one of these
    // two strings.
    if (PlayerPrefs.GetString("SoundOn") == "False")
    {
      PlayerPrefs.SetString("SoundOn", "False");
      PlayerPrefs.Save();
    }
    else
    {
      PlayerPrefs.SetString("SoundOn", "True");
      PlayerPrefs.Save();
    }
    this.LoadMyResources();
    // Adds a second object named Admob, with its component added by type name.
    new GameObject("Admob").AddComponent("AdmobInterstitial");
  }

  public void OnEnable()
  {
  }

  public void OnApplicationPause(bool paused)
  {
  }

  public void Update()
  {
    // Shows 0 if Highscore was never saved.
    this.bestscoreLabel.text = "My Best : Level " + PlayerPrefs.GetInt("Highscore");
    // Escape flips the dialog state, so a second press closes it again.
    if (Input.GetKeyDown(KeyCode.Escape))
      menu.isQuit = !menu.isQuit;
    // The music object follows the stored string every frame, so the button toggles take effect on
    // the next Update.
    if (PlayerPrefs.GetString("MusicOn") == "True")
      this.MenuAudio.gameObject.SetActive(true);
    if (!(PlayerPrefs.GetString("MusicOn") == "False"))
      return;
    this.MenuAudio.gameObject.SetActive(false);
  }

  public void OnGUI()
  {
    GUI.skin = this.mySkin;
    // Every rect is made of fractions of the cached size. On an 800x480 screen the title starts at
    // (40, 9.6) and is 880 wide, wider than the screen.
    GUI.DrawTexture(new Rect(this.SW * 0.05f, this.SH * 0.02f, this.SW * 1.1f, this.SH * 0.4f), this.texTitle);
    if (!menu.isQuit)
    {
      if (PlayerPrefs.GetString("MusicOn") == "True")
      {
        // SW - SW*0.98 is 0.02*SW, which is 16 px on an 800-wide screen. The music and sound
        // buttons share this x and size and sit at 38% and 54% of the height.
        if (GUI.Button(new Rect(this.SW - this.SW * 0.98f, this.SH * 0.38f, this.SW * 0.13f, this.SH * 0.14f), string.Empty, this.musicOnText))
        {
          PlayerPrefs.SetString("MusicOn", "False");
          PlayerPrefs.Save();
        }
      }
      else if (GUI.Button(new Rect(this.SW - this.SW * 0.98f, this.SH * 0.38f, this.SW * 0.13f, this.SH * 0.14f), string.Empty, this.musicOffText))
      {
        PlayerPrefs.SetString("MusicOn", "True");
        PlayerPrefs.Save();
      }
      if (PlayerPrefs.GetString("SoundOn") == "True")
      {
        if (GUI.Button(new Rect(this.SW - this.SW * 0.98f, this.SH * 0.54f, this.SW * 0.13f, this.SH * 0.14f), string.Empty, this.texSoundOn))
        {
          PlayerPrefs.SetString("SoundOn", "False");
          PlayerPrefs.Save();
        }
      }
      else if (GUI.Button(new Rect(this.SW - this.SW * 0.98f, this.SH * 0.54f, this.SW * 0.13f, this.SH * 0.14f), string.Empty, this.texSoundOff))
      {
        PlayerPrefs.SetString("SoundOn", "True");
        PlayerPrefs.Save();
      }
      // The load indicator is started just before level 1 is requested.
      if (GUI.Button(new Rect(this.SW * 0.66f, this.SH * 0.66f, this.SW * 0.32f, this.SH * 0.18f), string.Empty, this.missionBtn))
      {
        this.StartCoroutine(this.Load());
        Application.LoadLevel(1);
      }
      if (GUI.Button(new Rect(this.SW * 0.02f, this.SH * 0.7f, this.SW * 0.13f, this.SH * 0.14f), string.Empty, this.share))
      {
        // Sharing is delegated by message to a scene object named Share.
        GameObject.Find("Share").SendMessage("CallSharePlug");
      }
      if (GUI.Button(new Rect(this.SW * 0.17f, this.SH * 0.7f, this.SW * 0.24f, this.SH * 0.14f), string.Empty, this.texApp))
      {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio+Games");
      }
      if (GUI.Button(new Rect(this.SW * 0.41f, this.SH * 0.7f, this.SW * 0.24f, this.SH * 0.14f), string.Empty, this.texShare))
      {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.helishooter");
      }
    }
    else
    {
      // isadd is cleared after the first show, so reopening the dialog does not show the ad again
      // for this menu.
      if (this.isadd)
      {
        GameObject.Find("Admob").SendMessage("ShowInterstitial");
        this.isadd = false;
      }
      GUI.DrawTexture(new Rect(this.SW * 0.2f, this.SH * 0.2f, this.SW * 0.6f, this.SH * 0.6f), this.texQuitBG);
      // Both dialog buttons sit at 0.6*SH; on an 800x480 screen that is y = 288, with Quit at x
      // 208 and No at x 480.
      if (GUI.Button(new Rect(this.SW * 0.26f, this.SH * 0.3f + this.SH * 0.3f, this.SW * 0.13f, this.SH * 0.15f), string.Empty, this.texQuit))
        Application.Quit();
      // Leaving the dialog open is the default; only a click on No clears isQuit.
      if (!GUI.Button(new Rect(this.SW * 0.26f + this.SW * 0.34f, this.SH * 0.3f + this.SH * 0.3f, this.SW * 0.15f, this.SH * 0.13f), string.Empty, this.texNo))
        return;
      menu.isQuit = false;
    }
  }

  public void LoadMyResources()
  {
    // Hover and active share the texture with the "1" suffix, so a pressed button looks the same
    // as a hovered one.
    this.missionBtn.normal.background = (Texture2D) Resources.Load("missionBtn");
    this.missionBtn.hover.background = (Texture2D) Resources.Load("missionBtn1");
    this.missionBtn.active.background = (Texture2D) Resources.Load("missionBtn1");
    this.musicOnText.normal.background = (Texture2D) Resources.Load("musicOn", typeof (Texture));
    this.musicOffText.normal.background = (Texture2D) Resources.Load("musicOff", typeof (Texture));
    this.texShare.normal.background = (Texture2D) Resources.Load("texShare");
    this.texShare.hover.background = (Texture2D) Resources.Load("texShare1");
    this.texShare.active.background = (Texture2D) Resources.Load("texShare1");
    this.texApp.normal.background = (Texture2D) Resources.Load("texApp");
    this.texApp.hover.background = (Texture2D) Resources.Load("texApp1");
    this.texApp.active.background = (Texture2D) Resources.Load("texApp1");
    this.texSoundOn.normal.background = (Texture2D) Resources.Load("texSoundOn", typeof (Texture));
    this.texSoundOff.normal.background = (Texture2D) Resources.Load("texSoundOff", typeof (Texture));
    this.texTitle = (Texture) Resources.Load("texTitle", typeof (Texture));
    this.texBG = (Texture) Resources.Load("texBG", typeof (Texture));
    this.texQuitBG = (Texture) Resources.Load("texQuit", typeof (Texture));
    this.texQuit.normal.background = (Texture2D) Resources.Load("exit");
    this.texQuit.hover.background = (Texture2D) Resources.Load("exit-selector");
    this.texQuit.active.background = (Texture2D) Resources.Load("exit-selector");
    this.texNo.normal.background = (Texture2D) Resources.Load("no");
    this.texNo.hover.background = (Texture2D) Resources.Load("no-selector");
    this.texNo.active.background = (Texture2D) Resources.Load("no-selector");
  }

  public IEnumerator Load()
  {
    // Shows the large handheld activity indicator while the next level loads.
    Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
    Handheld.StartActivityIndicator();
    yield return new WaitForSeconds(0.0f);
  }
}
