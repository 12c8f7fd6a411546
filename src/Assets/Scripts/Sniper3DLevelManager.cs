using UnityEngine;

public class Sniper3DLevelManager : MonoBehaviour {

	public bool isCampaign;

	public int GetLatestLevel ()
	{
		return PreferenceManager.getLatestLevel ();
	}
}
