// A stand-in for the Unity engine: time, input, GUI, settings, resources, audio, physics and the
// device, with only the members that the game's scripts use. What would reach the player outside
// the GUI is printed, one line each.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
  public static class Time
  {
    public static float time;
    public static float deltaTime;
  }

  public static class Screen
  {
    public static int width;
    public static int height;
  }

  public static class Random
  {
    static System.Random generator = new System.Random();

    public static int seed
    {
      set => generator = new System.Random(value);
    }

    /// <summary>The maximum is excluded.</summary>
    public static int Range(int min, int max) => generator.Next(min, max);
  }

  public static class Debug
  {
    public static void Log(object message) => Console.WriteLine(message);
  }

  /// <summary>Kept in memory only.</summary>
  public static class PlayerPrefs
  {
    static Dictionary<string, object> values = new Dictionary<string, object>();

    public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? string.Empty;
    public static void SetString(string key, string value) => values[key] = value;
    public static int GetInt(string key) => values.GetValueOrDefault(key) is int i ? i : 0;
    public static void SetInt(string key, int value) => values[key] = value;
    public static void Save() { }
    public static void DeleteAll() => values.Clear();
  }

  public enum KeyCode { None, Escape }

  public struct Touch
  {
    public Vector2 position;
  }

  public static class Input
  {
    public static bool GetKeyDown(KeyCode key) => Host.key == key;
    public static int touchCount => Host.touch == null ? 0 : 1;
    public static Touch GetTouch(int index) => new Touch { position = Host.touch.Value };
  }

  public static class GUI
  {
    public static GUISkin skin;

    public static void DrawTexture(Rect position, Texture image) => Host.drawn.Add("texture " + position + " " + image?.name);

    /// <summary>True on the frame a touch begins inside the rect, given in GUI space (origin top left).</summary>
    public static bool Button(Rect position, string text, GUIStyle style)
    {
      Host.drawn.Add("button " + position + " " + style.normal.background?.name);
      return Host.touchBegan && position.Contains(new Vector2(Host.touch.Value.x, Screen.height - Host.touch.Value.y));
    }
  }

  public class GUISkin : Object
  {
    public GUIStyle[] customStyles;
  }

  public class GUIStyle
  {
    public GUIStyleState normal = new GUIStyleState();
    public GUIStyleState hover = new GUIStyleState();
    public GUIStyleState active = new GUIStyleState();
    public int fontSize;
  }

  public class GUIStyleState
  {
    public Texture2D background;
  }

  public class GUIText : Behaviour
  {
    public string text;
  }

  public class Texture : Object
  {
    public int width;
    public int height;
  }

  public class Texture2D : Texture
  {
  }

  public static class Resources
  {
    public static Object Load(string path) => Load(path, typeof(Object));

    /// <summary>A Texture2D read from Resources/NAME.png, sized from its PNG header; null when there is no such file.</summary>
    public static Object Load(string path, Type systemTypeInstance)
    {
      string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
      if (!File.Exists(file))
        return null;
      byte[] png = File.ReadAllBytes(file);
      return new Texture2D { name = path, width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
    }
  }

  public static class Application
  {
    public static void LoadLevel(int index)
    {
      Console.WriteLine("LoadLevel " + index);
      Host.level = index;
    }

    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    public static void Quit() => Console.WriteLine("Quit");
  }

  public enum AndroidActivityIndicatorStyle { Large }

  public static class Handheld
  {
    static AndroidActivityIndicatorStyle style;

    public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) => style = value;
    public static void StartActivityIndicator() => Console.WriteLine("StartActivityIndicator " + style);
  }

  public class WaitForSeconds
  {
    public float seconds;

    public WaitForSeconds(float seconds)
    {
      this.seconds = seconds;
    }
  }

  /// <summary>Keeps the sum of the forces; nothing moves, there is no physics.</summary>
  public class Rigidbody : Component
  {
    public Vector3 force;

    public void AddForce(Vector3 f) => this.force = this.force + f;
  }

  /// <summary>A clip plays for its length, which the scene sets in clips.</summary>
  public class Animation : Component
  {
    public Dictionary<string, float> clips = new Dictionary<string, float>();
    float playingUntil;

    public void Play(string animation) => this.playingUntil = Time.time + this.clips[animation];
    public bool isPlaying => Time.time < this.playingUntil;
  }

  public class AudioClip : Object
  {
  }

  public class AudioSource : Behaviour
  {
    public AudioClip clip;

    public void Play() => Console.WriteLine("Sound " + this.clip.name);
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Sound " + clip.name);
  }

  public class Camera : Behaviour
  {
    public static Camera main => Host.objects.Find(g => g.activeSelf && g.tag == "MainCamera")?.GetComponent<Camera>();

    /// <summary>The ray from the camera along its forward axis.</summary>
    public Ray ViewportPointToRay(Vector3 position) => new Ray(this.transform.position, this.transform.rotation * Vector3.forward);
  }

  /// <summary>A sphere of the radius around its object.</summary>
  public class Collider : Component
  {
    public float radius = 1f;
  }

  public static class Physics
  {
    /// <summary>The nearest active collider on the ray.</summary>
    public static bool Raycast(Ray ray, out RaycastHit hitInfo)
    {
      hitInfo = default;
      float nearest = float.MaxValue;
      foreach (GameObject g in Host.objects)
      {
        Collider c = g.GetComponent<Collider>();
        Vector3 toCentre = g.transform.position - ray.origin;
        float along = Vector3.Dot(toCentre, ray.direction);
        float miss = (toCentre - ray.direction * along).magnitude;
        if (c == null || !g.activeSelf || along <= 0f || miss > c.radius)
          continue;
        float distance = Math.Max(0f, along - (float) Math.Sqrt(c.radius * c.radius - miss * miss));
        if (distance < nearest)
        {
          nearest = distance;
          hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, collider = c };
        }
      }
      return hitInfo.collider != null;
    }
  }

  public class CharacterController : Component
  {
  }
}
