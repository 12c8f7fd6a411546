// Stand-ins for small asset-store scripts: CameraFade (screen fade), destruction (destructible object's health) and the pooling system's PlaySound extension.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	public float fadeTime = 1f;
	public float alpha;

	public void Fade()
	{
		alpha = 1f;
	}

	void Update()
	{
		alpha = Mathf.Max(0f, alpha - Time.deltaTime / fadeTime);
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
