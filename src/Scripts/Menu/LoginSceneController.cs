/*
 * Runs the startup flow: server login by IMEI, Google Play Games sign-in and gang registration
 * when needed, then weapon data, then the move to the next scene. Start sends the IMEI login. A
 * success chains into the weapons request; an unknown user falls through to Play Games
 * authentication and then to the registration panel, where OnGUI draws a gang-name field while
 * openKeyBoard is set. Panels move by tweening each AnimateTweenUsingPositionArray to an index:
 * position 1 is used to bring a panel up, and 0 or 2 to put it away. The message and textToAnimate
 * fields feed the looping dots animation, and isLoggedIn decides which call a retry repeats.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GooglePlayGames;
public class LoginSceneController : MonoBehaviour {

	public TextMesh loading;
	// LoginScreen
	public TextMesh loginEmail;
	public TextMesh loginPassword;
	public TextMesh loginErrorMessage;
	// Register Screen
	public TextMesh registerEmail;
	public TextMesh registerPassword;
	public TextMesh registerGangName;
	public TextMesh registerationError;

	private TouchScreenKeyboard keyboard;
	/// <summary>
	/// The label LoadingAnim repeats with one to three dots; each step of the flow overwrites it so
	/// the dots follow the new label.
	/// </summary>
	private string message = "Connecting";
	/// <summary>
	/// Filled only by TextEntered; unlike the email fields, it is kept in memory and not copied
	/// into a TextMesh.
	/// </summary>
	private string loginPasswordValue = string.Empty;

	private string registerPasswordValue = string.Empty;
	/// <summary>
	/// The TextMesh LoadingAnim writes into. Setting it to null pauses the dots without stopping
	/// the coroutine, as the gang-name error branch does.
	/// </summary>
	private TextMesh textToAnimate;

	public AnimateTweenUsingPositionArray loadingScreen;
	public AnimateTweenUsingPositionArray loginScreen;
	public AnimateTweenUsingPositionArray registerScreen;

	/// <summary>
	/// Given as fractions of the screen size; OnGUI scales it into the pixel rect
	/// _gangNameInputTxtbox each frame, so x 0.25 on a 1280-wide screen becomes 320 pixels.
	/// </summary>
	public Rect gangNameInputTxtbox;
	private Rect _gangNameInputTxtbox;
	/// <summary>
	/// Start sets this once as (int)(Screen.width * fontSize), for example 0.05 * 1280 = 64.
	/// </summary>
	private int _fontSize = 1;
    public float fontSize = 1;

	public AnimateTweenUsingPositionArray ForceUpdateScreen;
	public AnimateTweenUsingPositionArray NetworkErrorScreen;

	public enum LoginScreenInputType
	{
		NONE,
		LOGIN_EMAIL,
		LOGIN_PASSWORD,
		REGISTRATION_EMAIL,
		REGISTRATION_PASSWORD,
		REGISTRATION_GANG
	};
	/// <summary>
	/// Records which field the next TextEntered result belongs to; it is reset to NONE after every
	/// result.
	/// </summary>
	private LoginScreenInputType currentInputType;

	/// <summary>
	/// Set only after the IMEI login succeeds, so a retry after that point repeats just the weapons
	/// request.
	/// </summary>
	private bool isLoggedIn;
	/// <summary>
	/// Default store link; ForceUpdate replaces it with the server's message, and GameUpdatePressed
	/// opens whatever value it holds.
	/// </summary>
	private string marketURL = "market://details?id=com.minolin.socialforce.training.game";

	/// <summary>
	/// Gates the OnGUI gang-name field. It is set in tween-completion callbacks and cleared in
	/// RegisterFinalize.
	/// </summary>
	private bool openKeyBoard;
	/// <summary>
	/// Starts as placeholder text, becomes the Play Games display name after sign-in, is edited
	/// through the OnGUI field, and is trimmed before registration.
	/// </summary>
	private string textFieldGangName = "Gang Name";
	// Use this for initialization
	void Start () {
        // The login request goes out first; the dots animation and the loading panel start in the
        // same frame while the reply is pending.
        ServerLoginCall();

	    textToAnimate = loading;
	    StartCoroutine ("LoadingAnim");

		loadingScreen.MoveToPostion (1);

		_fontSize = (int)(Screen.width * fontSize);
	}

	/// <summary>
	/// Appends a step marker to Constants.EventFlowString2 and logs it when the call is sent and
	/// again on each reply, so the logged string shows which branch the flow took.
	/// </summary>
	void ServerLoginCall()
	{//== loading Screen active
        Constants.EventFlowString2 += ":CallSent";
        Constants.LogGAEvent(Constants.EventFlowString2);
		if (ServerConstants.IMEI_VALUE == null) {
		}
		else if (ServerConstants.IMEI_VALUE.Equals ("testimei")) {
		}

		// Check IMEI number
		ServerCallHandler.LoginIMEI (this, (code, message) => {
			// Success chains to the weapons request. ForceUpdateBuild treats the message as the
			// store link. UserDoesNotExist moves on to Play Games sign-in. Any other code shows
			// the network error panel, from which GameConnectionRetryPressed can repeat the call.
			switch (code)
			{
			case ServerConstants.ResponceStatusCodes.Success:
                ServerCallHandler.PrintMessageInLog("Login Success: " + message);
				ServerLoginSuccess (message);
                Constants.EventFlowString2 += ":CallReceiveSuccess";
                Constants.LogGAEvent(Constants.EventFlowString2);
				break;
			case ServerConstants.ResponceStatusCodes.ForceUpdateBuild:
                ServerCallHandler.PrintMessageInLog("Force Update: " + message);
				ForceUpdate (message);
                Constants.EventFlowString2 += ":CallReceiveForceUpdate";
                Constants.LogGAEvent(Constants.EventFlowString2);
				break;
			case ServerConstants.ResponceStatusCodes.UserDoesNotExist:
                ServerCallHandler.PrintMessageInLog("Login Failed: " + message);
				ServerLoginFailed(message);
                Constants.EventFlowString2 += ":CallReceiveFail";
                Constants.LogGAEvent(Constants.EventFlowString2);
                break;

            default:
                ServerCallHandler.PrintMessageInLog("Network error: " + message);
				NetworkError(message);
                Constants.EventFlowString2 += ":CallReceiveFail";
                Constants.LogGAEvent(Constants.EventFlowString2);
                break;
			}
		});
		
	}
	/// <summary>
	/// Reached from login success, registration success, or a retry once isLoggedIn is set; only a
	/// Success code leads on to the scene load.
	/// </summary>
	void ServerGetWeaponsCall()
	{
		message = "Loading Data";
		ServerCallHandler.PrintMessageInLog ("****************************************************");
		ServerCallHandler.GetWeapons (this, (code, msg) => {
			switch(code)
			{
			case ServerConstants.ResponceStatusCodes.Success:
				ServerCallHandler.PrintMessageInLog("Weapons Success: " + msg);
				WeaponsLoadedSuccess();
				break;
			case ServerConstants.ResponceStatusCodes.ForceUpdateBuild:
				ForceUpdate(msg);
				break;
			default:
                ServerCallHandler.PrintMessageInLog("Network error: " + msg);
				NetworkError(msg);
				break;
			}
		});
	}
	/// <summary>
	/// The gang name is validated locally first, so an invalid name shows the error without a
	/// request. DuplicateEmail sends the user back to the login panel; the name or IMEI duplicate
	/// code reports the gang name; any other code shows a generic retry text.
	/// </summary>
	void ServerRegisterCall(string email, string gangName)
	{
		if(ServerConstants.ValidateGangName(gangName))
		{
			ServerCallHandler.RegisterUser (this, email, gangName, (code, message) => {
				switch(code)
				{
				case ServerConstants.ResponceStatusCodes.Success:
					ServerCallHandler.PrintMessageInLog("Register Success: " + message);
					RegisterionSuccess();
					break;
				case ServerConstants.ResponceStatusCodes.DuplicateEmail:
                    ServerCallHandler.PrintMessageInLog("Register Failed: " + message);
					RegisterionFailed("Email Already Exists", true, false);
					break;
				case ServerConstants.ResponceStatusCodes.DuplicateValues_EMAIL_IMEI_NAME:
                    ServerCallHandler.PrintMessageInLog("Register Failed: " + message);
					RegisterionFailed("Gang Name already exists.", false, true);
					break;
				default:
                    ServerCallHandler.PrintMessageInLog("Network error: " + message);
					RegisterionFailed("Connection error\nplease retry.", false, false);
					break;
				}
			});
		}
		else
		{
            ServerCallHandler.PrintMessageInLog("Register Failed: Invalid Gang Name");
			RegisterionFailed("Gang Name is invalid.", false, true);
		}
	}
	/// <summary>
	/// Swaps the loading panel for the error panel; the message argument is not displayed.
	/// </summary>
	void NetworkError(string message)
	{
		NetworkErrorScreen.MoveToPostion (1);
		loadingScreen.MoveToPostion (2);
	}
	void ServerLoginSuccess(string msg)
	{
        // Set before the weapons call so that, if that call fails, a retry goes straight to
        // weapons instead of logging in again.
        isLoggedIn = true;
		ServerGetWeaponsCall ();
	}

	/// <summary>
	/// The server's message becomes the link that GameUpdatePressed opens.
	/// </summary>
	void ForceUpdate(string message)
	{
		marketURL = message;
		loadingScreen.MoveToPostion (2);
		ForceUpdateScreen.MoveToPostion (1);
	}
	void ServerLoginFailed(string message)
	{
		UserLoginPressed ();
	}

	/// <summary>
	/// SwitchScreenScript.Target is set before the EnvironmentLoader1 scene loads. The flow string
	/// is logged one last time and then emptied, so the next flow starts with a blank trace.
	/// </summary>
	void WeaponsLoadedSuccess()
	{
        ServerCallHandler.PrintMessageInLog("Loading menu");
		SwitchScreenScript.Target = "Menu";
		Constants.EventFlowString2 += ":LoadingEnd";
		Constants.LogGAEvent(Constants.EventFlowString2);
		Constants.EventFlowString2 = string.Empty;
		Application.LoadLevel ("EnvironmentLoader1");
	}

	
	/// <summary>
	/// Loops forever, showing one, two and then three dots for a second each. While textToAnimate
	/// is null, each step waits a single frame instead of writing, so the loop keeps running until
	/// it is stopped by name or the object goes away.
	/// </summary>
	IEnumerator LoadingAnim ()
	{
		while (true) {
			if (textToAnimate != null) {
				textToAnimate.text = message + ".";
                yield return new WaitForSeconds(1);
            } else {
                yield return null;
            }
            if (textToAnimate != null) {
				textToAnimate.text = message + "..";
                yield return new WaitForSeconds(1);
            } else {
                yield return null;
            }
            if (textToAnimate != null) {
				textToAnimate.text = message + "...";
                yield return new WaitForSeconds(1);
            } else {
                yield return null;
            }
        }
	}

	/// <summary>
	/// Hides any old login error, shows the loading panel, and calls Social.localUser.Authenticate;
	/// the bool passed to the callback picks success or failure.
	/// </summary>
	void UserLoginPressed()
	{
		message = "Signing In";
		loginErrorMessage.gameObject.SetActive (false);
		loadingScreen.MoveToPostion (1);
		loginScreen.MoveToPostion (0);

        Social.localUser.Authenticate((bool success) => {
			if(success)
			{
				UserLoginSuccess ();
			}
			else
			{
				UserLoginFaliure ();
			}
		});
	}

	/// <summary>
	/// The Play Games display name becomes the suggested gang name. openKeyBoard is set only when
	/// the register panel's tween completes, so the text field does not appear while the panel is
	/// still sliding in.
	/// </summary>
	void UserLoginSuccess()
	{
		textFieldGangName = PlayGamesPlatform.Instance.GetUserDisplayName ();
		loadingScreen.MoveToPostion (2);
		registerScreen.MoveToPostion (1, false, 0, () => {
			this.openKeyBoard = true;
		});
		loginErrorMessage.gameObject.SetActive (false);
	}
	void UserLoginFaliure()
	{
		loadingScreen.MoveToPostion (2);
		loginScreen.MoveToPostion (1);
	}

	/// <summary>
	/// Clears openKeyBoard so OnGUI stops drawing the field, and restores textToAnimate, which a
	/// gang-name failure may have nulled. The Play Games user ID is sent as the email argument
	/// along with the trimmed gang name.
	/// </summary>
	void RegisterFinalize()
	{
		registerScreen.MoveToPostion (0);
		openKeyBoard = false;
		loadingScreen.MoveToPostion (1);
		message = "Registering";
		textToAnimate = loading;
		loading.text = message;
		registerationError.gameObject.SetActive (false);

        ServerRegisterCall (PlayGamesPlatform.Instance.GetUserId(), textFieldGangName.Trim());
	}

	void RegisterionSuccess()
	{
		ServerGetWeaponsCall ();
	}
	/// <summary>
	/// Each branch hides the loading panel at the end. An email clash signs out of Play Games so
	/// another account can be used. A gang-name clash also pauses the dots. Any other reason
	/// reopens the register panel with the reason as its error text.
	/// </summary>
	void RegisterionFailed(string reason, bool invalidEmail, bool invalidGangName)
	{
		if(invalidEmail)
		{
			loginErrorMessage.gameObject.SetActive (true);
			loginErrorMessage.text = "Email address already registered, please use another one.";
			loginScreen.MoveToPostion(1);
			PlayGamesPlatform.Instance.SignOut ();
		}
		else if (invalidGangName)
		{
			textToAnimate = null;
			registerationError.text = reason;
			registerScreen.MoveToPostion (1, false, 0, () => {
				this.openKeyBoard = true;
			});
			registerationError.gameObject.SetActive (true);
		}
		else
		{
			registerScreen.MoveToPostion (1, false, 0, () => {
				this.openKeyBoard = true;
			});
			registerationError.text = reason;
			registerationError.gameObject.SetActive (true);
		}
		loadingScreen.MoveToPostion (2);
	}
	/// <summary>
	/// Each of these openers records the target field in currentInputType before opening the
	/// keyboard with sample text; TextEntered later routes the typed result by that value.
	/// </summary>
	void EnterEmailKeyboard()
	{
		currentInputType = LoginScreenInputType.LOGIN_EMAIL;
		keyboard = TouchScreenKeyboard.Open ("abc@123.com",TouchScreenKeyboardType.EmailAddress);
		keyboard.active = true;
	}
	void EnterPassKeyboard()
	{
		currentInputType = LoginScreenInputType.LOGIN_PASSWORD;
		keyboard = TouchScreenKeyboard.Open ("testPass");
		keyboard.active = true;
	}
	void EnterEmailKeyboardRegister()
	{
		currentInputType = LoginScreenInputType.REGISTRATION_EMAIL;
		keyboard = TouchScreenKeyboard.Open ("abc@123.com",TouchScreenKeyboardType.EmailAddress);
		keyboard.active = true;
	}
	void EnterPassKeyboardRegister()
	{
		currentInputType = LoginScreenInputType.REGISTRATION_PASSWORD;
		keyboard = TouchScreenKeyboard.Open ("testPass");
		keyboard.active = true;
	}
	void EntreGangNameRegister()
	{
		currentInputType = LoginScreenInputType.REGISTRATION_GANG;
		keyboard = TouchScreenKeyboard.Open ("Test Gang");
		keyboard.active = true;
	}
	/// <summary>
	/// Rebuilds the pixel rect from the fractions on every GUI pass. The font size and alignment
	/// are written to GUI.skin.textField, a style shared by every GUI.TextField drawn with that
	/// skin.
	/// </summary>
	void OnGUI()
	{
		if(this.openKeyBoard)
		{			
			_gangNameInputTxtbox.x = (gangNameInputTxtbox.x * Screen.width);
			_gangNameInputTxtbox.width = (gangNameInputTxtbox.width * Screen.width);
			_gangNameInputTxtbox.y = (gangNameInputTxtbox.y * Screen.height);
			_gangNameInputTxtbox.height = (gangNameInputTxtbox.height * Screen.height);
			GUI.skin.textField.fontSize = _fontSize;
			GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
			textFieldGangName = GUI.TextField (_gangNameInputTxtbox, textFieldGangName);
		}
	}
	/// <summary>
	/// Routes the text to the field chosen by the last keyboard opener; with NONE the text is
	/// printed but stored nowhere.
	/// </summary>
	void TextEntered(string txt)
	{
		print (txt);
		switch (currentInputType) {
		case LoginScreenInputType.LOGIN_EMAIL:
			loginEmail.text = txt;
			break;
		case LoginScreenInputType.LOGIN_PASSWORD:
			loginPasswordValue = txt;
			break;

		case LoginScreenInputType.REGISTRATION_EMAIL:
			registerEmail.text = txt;
			break;
		case LoginScreenInputType.REGISTRATION_PASSWORD:
			registerPasswordValue = txt;
			break;
		case LoginScreenInputType.REGISTRATION_GANG:
			registerGangName.text = txt;
			break;
		}
		currentInputType = LoginScreenInputType.NONE;
	}

	void GameUpdatePressed()
	{
		ServerCallHandler.PrintMessageInLog ("URL is " + marketURL);
		Application.OpenURL (marketURL);
	}

	/// <summary>
	/// isLoggedIn picks the call to repeat; in both cases the error panel is swapped for the
	/// loading panel at once.
	/// </summary>
	void GameConnectionRetryPressed()
	{
		if (isLoggedIn) {
						ServerGetWeaponsCall ();
				} else {
						ServerLoginCall ();
				}
		NetworkErrorScreen.MoveToPostion (0);
		loadingScreen.MoveToPostion (1);
	}
}
