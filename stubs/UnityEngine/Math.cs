// Stand-in for Unity's engine (UnityEngine), not a rebuild: the value types and maths that the scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
  public struct Vector3
  {
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    public static Vector3 up { get { return new Vector3(0, 1, 0); } }
    public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

    public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
    public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static Vector3 operator *(float d, Vector3 a) { return a * d; }
    public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

    public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

    public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
  }

  // Euler angles in degrees, applied z, then x, then y, as in Unity.
  public struct Quaternion
  {
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

    public static Quaternion Euler(float x, float y, float z)
    {
      float r = (float)Math.PI / 360f;
      return new Quaternion(0, (float)Math.Sin(y * r), 0, (float)Math.Cos(y * r))
        * new Quaternion((float)Math.Sin(x * r), 0, 0, (float)Math.Cos(x * r))
        * new Quaternion(0, 0, (float)Math.Sin(z * r), (float)Math.Cos(z * r));
    }

    public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

    public static Quaternion LookRotation(Vector3 forward)
    {
      if (forward.magnitude < 1e-5f) return identity;
      Vector3 f = forward.normalized;
      return Euler((float)(-Math.Asin(f.y) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0);
    }

    public Vector3 eulerAngles
    {
      get
      {
        double ex = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))));
        double ey = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
        double ez = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
        return new Vector3(Mathf.Repeat((float)(ex * 180 / Math.PI), 360), Mathf.Repeat((float)(ey * 180 / Math.PI), 360), Mathf.Repeat((float)(ez * 180 / Math.PI), 360));
      }
    }

    public static Quaternion operator *(Quaternion a, Quaternion b)
    {
      return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
      Vector3 u = new Vector3(q.x, q.y, q.z);
      Vector3 t = 2 * Vector3.Cross(u, v);
      return v + q.w * t + Vector3.Cross(u, t);
    }
  }

  public static class Mathf
  {
    public static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }

    public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }

    public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

    public static float LerpAngle(float a, float b, float t)
    {
      float delta = Repeat(b - a, 360);
      if (delta > 180) delta -= 360;
      return a + delta * Clamp01(t);
    }
  }

  public struct Bounds
  {
    public Vector3 center, size;

    public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

    public Vector3 min { get { return center - size / 2; } }
    public Vector3 max { get { return center + size / 2; } }

    public bool Contains(Vector3 p)
    {
      Vector3 a = min, b = max;
      return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
    }

    public bool Intersects(Bounds o)
    {
      Vector3 a = min, b = max, c = o.min, d = o.max;
      return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
    }

    // A ray that starts inside the box doesn't hit it, as in Unity.
    public bool IntersectRay(Vector3 origin, Vector3 direction, out float distance)
    {
      float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
      float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
      float near = float.NegativeInfinity, far = float.PositiveInfinity;
      for (int i = 0; i < 3; i++)
      {
        if (Math.Abs(d[i]) < 1e-7f)
        {
          if (o[i] < lo[i] || o[i] > hi[i]) near = float.PositiveInfinity;
          continue;
        }
        float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
        near = Math.Max(near, Math.Min(t1, t2));
        far = Math.Min(far, Math.Max(t1, t2));
      }
      distance = near;
      return near >= 0 && near <= far;
    }
  }

  public struct Rect
  {
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

    /// <summary>
    /// Prints plain numbers such as (0, 0, 1, 1), where Unity labels them as x:, y:, width: and
    /// height:.
    /// </summary>
    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
  }

  public struct Color
  {
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

    public static Color white { get { return new Color(1, 1, 1, 1); } }
    public static Color black { get { return new Color(0, 0, 0, 1); } }
    public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
  }

  public static class Random
  {
    static System.Random random = new System.Random();

    public static int Range(int min, int max) { return random.Next(min, max); }
  }
}
