// The host's part for the game's two scenes, which the Unity editor would otherwise hold: it lays
// out scene 0 (the menu) and scene 1 (the level), runs frames, and replaces the scene when a
// script asks for a level.
using System.Linq;
using UnityEngine;

public static class Scenes
{
  /// <summary>Screen 1280 x 720 at 30 frames a second, with scene 0 built.</summary>
  public static void Start()
  {
    Screen.width = 1280;
    Screen.height = 720;
    Time.deltaTime = 1f / 30f;
    // Marks every object from an earlier run as destroyed and resets Host.level to -1, so each
    // call starts from an empty scene.
    Host.Clear();
    Menu();
  }

  /// <summary>One frame; a level asked for replaces the scene at its end.</summary>
  public static void Frame()
  {
    // Application.LoadLevel only sets Host.level during this frame; the scene is swapped after the
    // whole frame has run.
    Host.Frame();
    if (Host.level < 0)
      return;
    // Copied first because Host.Clear resets Host.level to -1. Any index other than 0, for example
    // 2, builds the level scene.
    int level = Host.level;
    Host.Clear();
    if (level == 0)
      Menu();
    else
      Level();
  }

  static void Menu()
  {
    new GameObject("Admob").AddComponent<AdmobInterstitial>();
    Share share = new GameObject("Share").AddComponent<Share>();
    // Fields are filled right after AddComponent. A new behaviour's Start runs only on the next
    // Host.Frame, so the script sees them already set.
    menu m = new GameObject("Menu").AddComponent<menu>();
    m.mySkin = new GUISkin();
    m.shareClass = share;
    m.bestscoreLabel = new GameObject("BestLevel").AddComponent<GUIText>();
    m.MenuAudio = new GameObject("MenuAudio");
  }

  static void Level()
  {
    new GameObject("Admob").AddComponent<AdmobInterstitial>();
    // The MainCamera tag is what Camera.main looks for, and through it the aim command too.
    GameObject player = new GameObject("Main Camera") { tag = "MainCamera" };
    player.transform.position = new Vector3(0f, 2f, 0f);
    player.AddComponent<Camera>();
    player.AddComponent<AudioSource>();
    PlayerProperties properties = player.AddComponent<PlayerProperties>();
    properties.GunMachine = new GameObject("GunMachine");
    properties.AKGun = new GameObject("AKGun");
    // Play("Fire") then keeps isPlaying true for 0.3 seconds, which is nine frames at 30 frames a
    // second.
    properties.AKGun.AddComponent<Animation>().clips["Fire"] = 0.3f;
    properties.RL = Prefab("RL");
    PlayerRotation p = player.AddComponent<PlayerRotation>();
    p.SPlayerProperties = properties;
    p.gunFireFlame = Prefab("gunFireFlame");
    p.gunBullet = Prefab("gunBullet");
    p.gunBullet.AddComponent<Rigidbody>();
    p.prefebMetal = Prefab("prefebMetal");
    p.prefebWood = Prefab("prefebWood");
    p.prefebTerrain = Prefab("prefebTerrain");
    p.prefabExplosion = Prefab("prefabExplosion");
    p.prefebRLPartical = Prefab("prefebRLPartical");
    p.rlRocket = At(new GameObject("rlRocket"), 0.3f, 1.8f, 1f);
    p.rlRocket.AddComponent<Rigidbody>();
    p.gunFireFlamePos = At(new GameObject("gunFireFlamePos"), 0.2f, 1.8f, 1f);
    p.gunFireFlamePos2 = At(new GameObject("gunFireFlamePos2"), -0.2f, 1.8f, 1f);
    p.wayPoint = At(new GameObject("wayPoint"), 0f, 2f, 40f);
    p.cameraPos = At(new GameObject("cameraPos"), 0f, 2f, 0f);
    // At returns the GameObject, so the CharacterController is added to the object named
    // character.
    p.character = At(new GameObject("character"), 0f, 1f, 0f).AddComponent<CharacterController>();
    p.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
    // Each name must be a public field of PlayerRotation. Otherwise GetField returns null and
    // SetValue throws a NullReferenceException.
    foreach (string sound in new[] { "ReloadSound", "FireSound", "TTFireSound", "EmptyBurstSound", "RLFireSound", "woodSound", "metalSound", "Bomb" })
      typeof(PlayerRotation).GetField(sound).SetValue(p, new AudioClip { name = sound });
    // Fifteen entries, each 3.
    p.gunheliPower = Enumerable.Repeat(3, 15).ToArray();

    Target("Container", 30f, 2f, 60f);
    Target("Health", -30f, 2f, 60f);
    Target("Tower", 60f, 2f, 30f);
    Target("Terrain", -60f, 2f, 30f);
    Target("Heli11", 0f, 20f, 80f);

    GameObject apache = Target("Heli21", 40f, 20f, 80f);
    // The object keeps the Heli21 tag under its new name. The tests look it up by this name.
    apache.name = "Apache(Clone)";
    apache.AddComponent<AudioSource>().enabled = false;
    HeliMainWingSpin spin = apache.AddComponent<HeliMainWingSpin>();
    spin.backFan = Child(apache, "backFan");
    spin.topfan = Child(apache, "topfan");
    spin.heliMuzzelFlash = Child(Child(apache, "Gun"), "muzzleFlash");
    // This sound object is a sibling of muzzleFlash under Gun. For Heli22 below, it is a child of
    // muzzleFlash instead.
    Child(spin.heliMuzzelFlash.transform.parent.gameObject, "HeliGunSound");
    spin.SPlayerRotation = p;

    GameObject heli = Target("Heli22", -40f, 20f, 80f);
    HelicopterGun gun = heli.AddComponent<HelicopterGun>();
    gun.backFan = Child(heli, "backFan");
    gun.topfan = Child(heli, "topfan");
    gun.heliMuzzelFlash = Child(Child(heli, "Gun"), "muzzleFlash");
    Child(gun.heliMuzzelFlash, "HeliGunSound");
    // Starts inactive at Heli22's own position.
    gun.prefebgunBullet = At(Prefab("heliBullet"), -40f, 20f, 80f);
    gun.prefebgunBullet.AddComponent<Rigidbody>();
    gun.targetPoint = player;
  }

  /// <summary>An inactive object for the scripts to clone or show.</summary>
  static GameObject Prefab(string name)
  {
    GameObject g = new GameObject(name);
    // Inactive objects are skipped by GameObject.Find, Live and Physics.Raycast, while clones from
    // Instantiate start active.
    g.SetActive(false);
    return g;
  }

  static GameObject At(GameObject g, float x, float y, float z)
  {
    g.transform.position = new Vector3(x, y, z);
    return g;
  }

  /// <summary>A target named and tagged as given, with a collider, facing the player.</summary>
  static GameObject Target(string tag, float x, float y, float z)
  {
    // The object's name and tag are the same string. The collider is a sphere of radius 5 for
    // Physics.Raycast.
    GameObject g = At(new GameObject(tag) { tag = tag }, x, y, z);
    g.AddComponent<Collider>().radius = 5f;
    // Faces (0, 2, 0), where the player stands. For Container at (30, 2, 60), forward runs along
    // (-30, 0, -60).
    g.transform.rotation = Quaternion.LookRotation(new Vector3(0f, 2f, 0f) - g.transform.position, Vector3.up);
    return g;
  }

  static GameObject Child(GameObject parent, string name)
  {
    GameObject g = new GameObject(name);
    g.transform.parent = parent.transform;
    // Transform keeps world space and setting parent moves nothing, so the child takes the
    // parent's pose here and then only serves Transform.Find.
    g.transform.position = parent.transform.position;
    g.transform.rotation = parent.transform.rotation;
    return g;
  }
}
