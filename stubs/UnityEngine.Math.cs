// Stand-in for the Unity engine's value types and math helpers (UnityEngine): vectors, rects, bounds,
// colors, Mathf and Random, with the members and operators the game's scripts use.
namespace UnityEngine
{
  public struct Vector2
  {
    public float x;
    public float y;

    public static readonly Vector2 zero = new Vector2(0f, 0f);


    public Vector2(float x, float y)
    {
      this.x = x;
      this.y = y;
    }

    public float magnitude
    {
      get { return (float)System.Math.Sqrt(x * x + y * y); }
    }

    public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
    public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
    public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
    public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
    public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
  }


  public struct Vector3
  {
    public float x;
    public float y;
    public float z;

    public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);


    public Vector3(float x, float y, float z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
  }


  /// <summary>
  /// Holds only a size, unlike Unity's Rect, which also has a position and whose constructor takes
  /// x, y, width and height.
  /// </summary>
  public struct Rect
  {
    public float width;
    public float height;


    public Rect(float width, float height)
    {
      this.width = width;
      this.height = height;
    }
  }


  public struct Bounds
  {
    public Vector3 center;
    public Vector3 size;


    public Bounds(Vector3 center, Vector3 size)
    {
      this.center = center;
      this.size = size;
    }

    public Vector3 extents
    {
      get { return size * 0.5f; }
    }
  }


  public struct Color
  {
    public float r;
    public float g;
    public float b;
    public float a;


    public Color(float r, float g, float b, float a)
    {
      this.r = r;
      this.g = g;
      this.b = b;
      this.a = a;
    }
  }


  public struct Color32
  {
    public byte r;
    public byte g;
    public byte b;
    public byte a;


    public Color32(byte r, byte g, byte b, byte a)
    {
      this.r = r;
      this.g = g;
      this.b = b;
      this.a = a;
    }
  }


  public static class Mathf
  {
    public static float Abs(float f) { return System.Math.Abs(f); }
    public static float Max(float a, float b) { return System.Math.Max(a, b); }
    public static float Min(float a, float b) { return System.Math.Min(a, b); }
    public static float Clamp01(float value) { return System.Math.Clamp(value, 0f, 1f); }
  }


  public static class Random
  {
    static System.Random s_m_random = new System.Random();


    /// <summary>
    /// A float between min and max, both included.
    /// </summary>
    public static float Range(float min, float max)
    {
      return min + (max - min) * value;
    }

    /// <summary>
    /// An int from min, included, to max, excluded.
    /// </summary>
    public static int Range(int min, int max)
    {
      return s_m_random.Next(min, max);
    }

    /// <summary>
    /// Comes from NextDouble here, so it lies in [0, 1) and never reaches 1, unlike Unity's
    /// Random.value, which can return 1.0; the float Range above therefore never returns max.
    /// </summary>
    public static float value
    {
      get { return (float)s_m_random.NextDouble(); }
    }
  }
}
