using UnityEngine;

public class GameModes : MonoBehaviour {

	public GameObject PlayerModelCamera;
}
