using UnityEngine;

public class Sniper3DRotationScript : MonoBehaviour {
	public float Speed = 1000f;
	public Vector3 axis = Vector3.up;

	void Update () {
		transform.Rotate(axis, Speed * Time.deltaTime);
	}
}
