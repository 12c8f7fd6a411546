using UnityEngine;

public class GunBuyStoreTutorial : MonoBehaviour {

	public GameObject WelcomeDialogue;
	public GameObject GunSelection;
	public GameObject GunBuy;
	public GameObject GunBuyConfirmation;
	public GameObject GunEquip;

	public void enforceWelcomeDialogue ()
	{
		DisableAll ();
		WelcomeDialogue.SetActive (true);
	}

	public void EnforceGunSelection ()
	{
		DisableAll ();
		GunSelection.SetActive (true);
	}

	public void EnforceGunBuy ()
	{
		DisableAll ();
		GunBuy.SetActive (true);
	}

	public void EnforceGunBuyConfirmation ()
	{
		DisableAll ();
		GunBuyConfirmation.SetActive (true);
	}

	public void EnforceGunEquip ()
	{
		DisableAll ();
		GunEquip.SetActive (true);
	}

	public void DisableAll ()
	{
		WelcomeDialogue.SetActive (false);
		GunSelection.SetActive (false);
		GunBuy.SetActive (false);
		GunBuyConfirmation.SetActive (false);
		GunEquip.SetActive (false);
	}
}
