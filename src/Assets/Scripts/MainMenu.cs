using UnityEngine;

public class MainMenu : MonoBehaviour {

	public enum View { LEVELSMAIN, LEVELSTRAINING, StoreCategory }

	public View currentView = View.LEVELSMAIN;
	public bool isIAPView = false;

	public AnimateTweenUsingPositionArray[] ViewScreens;
	public AudioSource selectSound;
	public GameObject ConnectingScreen;
	public TextMesh ConnectingText;

	public void ItemSelected ()
	{
		Methods.playSound (selectSound);
	}

	public void OnBackButtonPressed ()
	{
		ViewScreens [(int)currentView].MoveToPostion (1);
		currentView = Constants.previousView;
		ViewScreens [(int)currentView].MoveToPostion (0);
	}

	public void ShowConnectingScreen (string text)
	{
		ConnectingText.text = text;
		ConnectingScreen.SetActive (true);
	}

	public void HideConnectingScreen ()
	{
		ConnectingScreen.SetActive (false);
	}
}
