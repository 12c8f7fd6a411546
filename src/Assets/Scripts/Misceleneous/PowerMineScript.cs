using UnityEngine;

public class PowerMineScript : MonoBehaviour {

	public GameObject[] mines;

	public void deployMines()
	{
		foreach(GameObject mine in mines)
			mine.SetActive(true);
	}
}
