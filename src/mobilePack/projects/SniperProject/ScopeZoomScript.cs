using UnityEngine;

public class ScopeZoomScript : MonoBehaviour {
	public Camera scopeCamera;
	public float minFieldOfView = 10f;
	public float zoomSpeed = 30f;
	private bool isPressed;

	void ButtonDown () {
		isPressed = true;
	}

	public void ButtonUp () {
		isPressed = false;
	}

	void Update () {
		if (isPressed)
			scopeCamera.fieldOfView = Mathf.Max (minFieldOfView, scopeCamera.fieldOfView - zoomSpeed * Time.deltaTime);
	}
}
