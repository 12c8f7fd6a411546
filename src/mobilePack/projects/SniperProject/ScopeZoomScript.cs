using UnityEngine;

public class ScopeZoomScript : MonoBehaviour {

	public void ButtonUp () {
	}
}
