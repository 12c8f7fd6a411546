// Stand-in for UnityEngine.Vector2.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 one { get { return new Vector2(1f, 1f); } }

		public static Vector2 ClampMagnitude(Vector2 v, float maxLength)
		{
			float m = Mathf.Sqrt(v.x * v.x + v.y * v.y);
			return m > maxLength ? v * (maxLength / m) : v;
		}

		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}
}
