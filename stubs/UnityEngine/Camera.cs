// Stand-in for Unity's Camera: no rendering; main camera lookup and a plain perspective projection.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, farClipPlane = 1000f;
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>()) if (c.enabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(Screen.width * 0.5f + p.x * f / p.z, Screen.height * 0.5f + p.y * f / p.z, p.z);
		}
	}
}
