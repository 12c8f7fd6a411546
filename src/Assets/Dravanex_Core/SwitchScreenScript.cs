using UnityEngine;

public class SwitchScreenScript : MonoBehaviour {

	public static string Target = "Menu";

	void Start ()
	{
		Application.LoadLevel (Target);
	}
}
