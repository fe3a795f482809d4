// A stand-in for the Unity engine: the vector, rotation, rect and ray types that the game's scripts
// use, with real math and only the members they call.
using System;

namespace UnityEngine
{
  public struct Vector2
  {
    public float x, y;

    public Vector2(float x, float y)
    {
      this.x = x;
      this.y = y;
    }
  }

  public struct Vector3
  {
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static Vector3 forward => new Vector3(0f, 0f, 1f);
    public static Vector3 up => new Vector3(0f, 1f, 0f);
    public float magnitude => (float) Math.Sqrt(Dot(this, this));
    /// <summary>
    /// A zero vector gives NaN components in this stub, where Unity returns the zero vector.
    /// </summary>
    public Vector3 normalized => this * (1f / this.magnitude);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    public override string ToString() => FormattableString.Invariant($"({this.x:F1}, {this.y:F1}, {this.z:F1})");
  }

  public struct Quaternion
  {
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w)
    {
      this.x = x;
      this.y = y;
      this.z = z;
      this.w = w;
    }

    public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
      a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
      a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
      a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
      a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
      Vector3 u = new Vector3(q.x, q.y, q.z);
      Vector3 t = Vector3.Cross(u, v) * 2f;
      return v + t * q.w + Vector3.Cross(u, t);
    }

    /// <summary>Degrees about z, then x, then y, as Unity applies them.</summary>
    public static Quaternion Euler(float x, float y, float z) => Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);

    static Quaternion Axis(float x, float y, float z, float degrees)
    {
      double half = degrees * Math.PI / 360.0;
      float s = (float) Math.Sin(half);
      return new Quaternion(x * s, y * s, z * s, (float) Math.Cos(half));
    }

    /// <summary>The rotation whose forward axis is forward and whose up axis leans toward up.</summary>
    public static Quaternion LookRotation(Vector3 forward, Vector3 up)
    {
      // A zero forward gives NaN here, where Unity logs a message and returns the identity.
      Vector3 f = forward.normalized;
      Vector3 r = Vector3.Cross(up, f).normalized;
      Vector3 u = Vector3.Cross(f, r);
      float trace = r.x + u.y + f.z;
      if (trace > 0f)
      {
        float s = (float) Math.Sqrt(trace + 1f) * 2f;
        return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4f);
      }
      if (r.x > u.y && r.x > f.z)
      {
        float s = (float) Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
        return new Quaternion(s / 4f, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
      }
      if (u.y > f.z)
      {
        float s = (float) Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
        return new Quaternion((u.x + r.y) / s, s / 4f, (f.y + u.z) / s, (f.x - r.z) / s);
      }
      float s2 = (float) Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
      return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4f, (r.y - u.x) / s2);
    }

    /// <summary>Turns from a toward b by the fraction t (clamped to 0..1) along the shorter arc.</summary>
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
      t = Math.Clamp(t, 0f, 1f);
      float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
      if (dot < 0f)
      {
        b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
        dot = -dot;
      }
      double theta = Math.Acos(Math.Min(dot, 1f));
      double sin = Math.Sin(theta);
      float wa = sin < 1e-6 ? 1f - t : (float) (Math.Sin((1 - t) * theta) / sin);
      float wb = sin < 1e-6 ? t : (float) (Math.Sin(t * theta) / sin);
      return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
    }
  }

  public struct Rect
  {
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height)
    {
      this.x = x;
      this.y = y;
      this.width = width;
      this.height = height;
    }

    public bool Contains(Vector2 point) => point.x >= this.x && point.x < this.x + this.width && point.y >= this.y && point.y < this.y + this.height;
    public override string ToString() => FormattableString.Invariant($"({this.x:F0}, {this.y:F0}, {this.width:F0}, {this.height:F0})");
  }

  public struct Ray
  {
    public Vector3 origin, direction;

    public Ray(Vector3 origin, Vector3 direction)
    {
      this.origin = origin;
      this.direction = direction.normalized;
    }
  }

  public struct RaycastHit
  {
    public Vector3 point;
    public Collider collider;
  }
}
