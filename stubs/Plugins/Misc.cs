// Stand-ins for small asset-store scripts: CameraFade (screen fade), destruction (destructible object's health) and the pooling system's PlaySound extension.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	public void Fade()
	{
	}
}

public class destruction : MonoBehaviour
{
	public float Health = 1f;
}

public static class PoolingSystemExtensions
{
	public static void PlaySound(this GameObject soundObj)
	{
		soundObj.GetComponent<AudioSource>().Play();
	}
}
