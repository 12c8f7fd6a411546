using UnityEngine;

public class ScaleAnimation : MonoBehaviour {

	public float amount = 0.2f;
	public float speed = 2f;

	Vector3 normalScale;

	void OnEnable ()
	{
		normalScale = transform.localScale;
	}

	void Update ()
	{
		transform.localScale = normalScale * (1f + amount * Mathf.PingPong (Time.time * speed, 1f));
	}

	void OnDisable ()
	{
		transform.localScale = normalScale;
	}
}
