// A stand-in for the Unity engine: objects, components and the scene, with only the members that
// the game's scripts use, and the host's side (Host) that runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public class Object
  {
    public string name;
    internal bool destroyed;

    /// <summary>False for null and for an object that has left the scene.</summary>
    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    /// <summary>An active clone named after the original, with a copy of each of its components.</summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
      GameObject source = (GameObject) original;
      GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
      foreach (Component c in source.components.Skip(1))
      {
        Component copy = (Component) c.MemberwiseClone();
        copy.gameObject = clone;
        clone.components.Add(copy);
      }
      clone.transform.position = position;
      clone.transform.rotation = rotation;
      return clone;
    }

    /// <summary>The object leaves the scene t seconds from now.</summary>
    public static void Destroy(Object obj, float t)
    {
      if (obj is GameObject g)
        Host.destroys.Add((g, Time.time + t));
    }
  }

  public class Component : Object
  {
    public GameObject gameObject;
    public Transform transform => this.gameObject.transform;
    public string tag => this.gameObject.tag;
    public AudioSource audio => this.GetComponent<AudioSource>();
    public T GetComponent<T>() where T : Component => this.gameObject.GetComponent<T>();
  }

  public class Behaviour : Component
  {
    public bool enabled = true;
    internal bool started;
  }

  public class MonoBehaviour : Behaviour
  {
    /// <summary>Runs the routine to its first yield now; Host.Frame resumes it when its wait is over.</summary>
    public void StartCoroutine(IEnumerator routine) => Host.Step(this, routine);
  }

  public class GameObject : Object
  {
    public string tag = "Untagged";
    public bool activeSelf = true;
    internal List<Component> components = new List<Component>();

    /// <summary>A new object joins the scene.</summary>
    public GameObject(string name)
    {
      this.name = name;
      this.AddComponent<Transform>();
      Host.objects.Add(this);
    }

    public Transform transform => (Transform) this.components[0];
    public GameObject gameObject => this;
    public Rigidbody rigidbody => this.GetComponent<Rigidbody>();
    public Animation animation => this.GetComponent<Animation>();
    public void SetActive(bool value) => this.activeSelf = value;
    public static GameObject Find(string name) => Host.objects.Find(g => g.activeSelf && g.name == name);
    public T GetComponent<T>() where T : Component => this.components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component => (T) this.Add(typeof(T));
    public Component AddComponent(string className) => this.Add(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));

    Component Add(Type type)
    {
      Component c = (Component) Activator.CreateInstance(type);
      c.gameObject = this;
      // As Unity's serializer does, a public GUIStyle field is never null.
      foreach (FieldInfo f in type.GetFields().Where(f => f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null))
        f.SetValue(c, new GUIStyle());
      this.components.Add(c);
      return c;
    }

    /// <summary>Calls the named method on each component that has it.</summary>
    public void SendMessage(string methodName)
    {
      bool received = false;
      foreach (Component c in this.components.ToList())
      {
        MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
        m?.Invoke(c, null);
        received |= m != null;
      }
      if (!received)
        Console.WriteLine("SendMessage " + methodName + " has no receiver!");
    }
  }

  /// <summary>Position and rotation are kept in world space; the parent serves Find only.</summary>
  public class Transform : Component
  {
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    Transform parentTransform;
    readonly List<Transform> children = new List<Transform>();

    public Transform parent
    {
      get => this.parentTransform;
      set
      {
        this.parentTransform = value;
        value.children.Add(this);
      }
    }

    /// <summary>A child by a path of names such as "Gun/muzzleFlash", inactive ones included.</summary>
    public Transform Find(string path)
    {
      Transform t = this;
      foreach (string childName in path.Split('/'))
        t = t?.children.Find(c => c.gameObject.name == childName);
      return t;
    }

    public void Rotate(float xAngle, float yAngle, float zAngle) => this.rotation = this.rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    public Vector3 TransformDirection(Vector3 direction) => this.rotation * direction;
  }

  /// <summary>
  /// The host's side, which is not Unity's API: runs a frame, clears the scene, takes the touch
  /// and key of a frame, and keeps what the last frame drew and which level a script asked for.
  /// </summary>
  public static class Host
  {
    public static List<GameObject> objects = new List<GameObject>();
    internal static List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();
    static List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
    static int frame;

    /// <summary>The finger in touch space (origin bottom left), or null; touchBegan on its first frame.</summary>
    public static Vector2? touch;
    public static bool touchBegan;
    public static KeyCode key;
    public static List<string> drawn = new List<string>();
    public static int level = -1;

    /// <summary>Time moves on; Start for new behaviours, Update, due coroutines and destroys, then OnGUI.</summary>
    public static void Frame()
    {
      frame++;
      Time.time += Time.deltaTime;
      foreach (Behaviour b in Live().Where(b => !b.started && b.enabled))
      {
        b.started = true;
        Call(b, "Start");
      }
      foreach (Behaviour b in Live().Where(b => b.started))
        Call(b, "Update");
      foreach (var r in routines.Where(r => r.frame < frame && Time.time >= r.at).ToList())
      {
        routines.Remove(r);
        Step(r.owner, r.routine);
      }
      foreach (var d in destroys.Where(d => Time.time >= d.at).ToList())
      {
        destroys.Remove(d);
        d.obj.destroyed = true;
        objects.Remove(d.obj);
      }
      drawn.Clear();
      foreach (Behaviour b in Live())
        Call(b, "OnGUI");
      key = KeyCode.None;
    }

    public static void Clear()
    {
      objects.ForEach(g => g.destroyed = true);
      objects.Clear();
      destroys.Clear();
      routines.Clear();
      drawn.Clear();
      level = -1;
    }

    internal static void Step(MonoBehaviour owner, IEnumerator routine)
    {
      if (routine.MoveNext())
        routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0f), frame));
    }

    static List<Behaviour> Live() => objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Behaviour>()).ToList();

    static void Call(Behaviour b, string method)
    {
      if (b.enabled && b.gameObject.activeSelf && !b.gameObject.destroyed)
        b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)?.Invoke(b, null);
    }
  }
}
