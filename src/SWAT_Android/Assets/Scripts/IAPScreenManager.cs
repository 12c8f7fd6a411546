/*
 * Runs the in-game store screen. It slides the coin and cash panels, the two chooser buttons and
 * the store itself between tween positions, records in Scene which view is open, and passes each
 * offer to InAppHandler. The opening calls set Scene and the MainMenu's isIAPView, and onBACK
 * reads Scene to decide how much to close, so the two must change together. The logging versions
 * of these actions append a tag to Constants.EventFlowString, report it, and pass the same tag
 * with ":Play" to Constants.AppendIfContainsAndLog. On Start, prices from
 * Constants.InApp_PriceList are written into the configured price labels.
 */
using UnityEngine;

//------------------------------------------------------------------
public class IAPScreenManager : MonoBehaviour
{

    /// <summary>
    /// Tween targets; in this class position 0 goes with bringing an element into view and 1 with
    /// sending it away, as the IAPScreen moves alongside isIAPView show.
    /// </summary>
    public AnimateTweenUsingPositionArray CoinsPanel;
    public AnimateTweenUsingPositionArray CashPanel;
    public AnimateTweenUsingPositionArray CoinsButton;
    public AnimateTweenUsingPositionArray CashButton;
    public AnimateTweenUsingPositionArray IAPScreen;

    /// <summary>
    /// 0 is the button view, 1 a panel opened from the buttons, 2 the store opened straight onto a
    /// panel; onBACK branches on this value.
    /// </summary>
    private int Scene = 0;

    //--------------------------------------------------------------
    public MainMenu MenuScript;

    /// <summary>
    /// Serializable, so the inAppPrices array can be filled in the Unity Inspector; each entry
    /// pairs a store product ID with the object whose TextMesh shows its price.
    /// </summary>
    [System.Serializable]
    public class InappProduct
    {
        public string productId;
        public GameObject priceText;
    }
    public InappProduct[] inAppPrices;

    //--------------------------------------------------------------
    void Start()
    {
        // Prices are applied once here; a later change to the price list needs another
        // getLocalPrices call to show up.
        getLocalPrices();
    }
    //--------------------------------------------------------------
    void Update()
    {
        
    }
    //--------------------------------------------------------------
    public void onGetCoins()
    {
        // Scene 1 tells onBACK to go back to the buttons without closing the store.
        Scene = 1;
        CoinsPanel.MoveToPostion(0, false, 0.3f);
        CoinsButton.MoveToPostion(1, false, 0.2f);
        CashButton.MoveToPostion(1, false, 0.0f);

        Constants.EventFlowString = Constants.EventFlowString +":AddGold";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");
    }

	/// <summary>
	/// Same view change as onGetCoins but with no event logging; the bool argument is never read.
	/// </summary>
	public void onGetCoins(bool noLogs)
	{
		Scene = 1;
		CoinsPanel.MoveToPostion(0, false, 0.3f);
		CoinsButton.MoveToPostion(1, false, 0.2f);
		CashButton.MoveToPostion(1, false, 0.0f);
	}
    //--------------------------------------------------------------
    public void onGetCash()
    {
        // Cash counterpart of onGetCoins; both chooser buttons still leave.
        Scene = 1;
        CashPanel.MoveToPostion(0, false, 0.3f);
        CoinsButton.MoveToPostion(1, false, 0.2f);
        CashButton.MoveToPostion(1, false, 0.0f);

        Constants.EventFlowString = Constants.EventFlowString +":AddCash";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddCash", ":Play");

    }
    //--------------------------------------------------------------
    public void onDirectCoins()
    {
        // Opening straight onto a panel also hides the cash panel and both buttons, then brings in
        // the store screen and the coins panel; Scene 2 makes onBACK close the whole store.
        Scene = 2;
        MenuScript.isIAPView = true;
        CashPanel.MoveToPostion(1, false, 0);
        CoinsButton.MoveToPostion(1, false, 0);
        CashButton.MoveToPostion(1, false, 0f);

        IAPScreen.MoveToPostion(0, false, 0.2f);
        CoinsPanel.MoveToPostion(0, false, 0.2f);

        Constants.EventFlowString = Constants.EventFlowString +":AddGold";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");

    }
	/// <summary>
	/// Non-logging copy of onDirectCoins; the argument isn't read.
	/// </summary>
	public void onDirectCoins(bool nolog)
	{
		Scene = 2;
		MenuScript.isIAPView = true;
		CashPanel.MoveToPostion(1, false, 0);
		CoinsButton.MoveToPostion(1, false, 0);
		CashButton.MoveToPostion(1, false, 0f);

		IAPScreen.MoveToPostion(0, false, 0.2f);
		CoinsPanel.MoveToPostion(0, false, 0.2f);
	}
    //--------------------------------------------------------------
    public void onDirectCash()
    {
        // Cash counterpart of onDirectCoins, hiding the coins panel instead.
        Scene = 2;
        MenuScript.isIAPView = true;
        CoinsPanel.MoveToPostion(1, false, 0);
        CoinsButton.MoveToPostion(1, false, 0);
        CashButton.MoveToPostion(1, false, 0f);

        IAPScreen.MoveToPostion(0, false, 0.2f);
        CashPanel.MoveToPostion(0, false, 0.2f);

        Constants.EventFlowString = Constants.EventFlowString +":AddCash";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddCash", ":Play");
    }


	public void onBACK()
	{
		// Scene 0 closes the store screen itself and brings the buttons back; MenuScript is
		// null-checked here before isIAPView is cleared.
		if (Scene == 0)
		{
            if (MenuScript != null) {
                MenuScript.isIAPView = false;
            }

			IAPScreen.MoveToPostion(1, false, 0f);
			CoinsButton.MoveToPostion(0, false, 0.2f);
			CashButton.MoveToPostion(0, false, 0.2f);
		}
		else if (Scene == 2)
		{
			// From a panel opened directly, both panels and the store screen leave, the buttons
			// return and Scene goes back to 0.
			Scene = 0;
			MenuScript.isIAPView = true;
			CoinsPanel.MoveToPostion(1, false, 0);
			CashPanel.MoveToPostion(1, false, 0);
			IAPScreen.MoveToPostion(1, false, 0f);
			CoinsButton.MoveToPostion(0, false, 0.2f);
			CashButton.MoveToPostion(0, false, 0.2f);
		}
		else
		{
			// Scene 1: both panels are hidden and the buttons return while the store stays open.
			Scene = 0;
			MenuScript.isIAPView = true;
			CoinsButton.MoveToPostion(0, false, 0.2f);
			CashButton.MoveToPostion(0, false, 0.2f);
			CoinsPanel.MoveToPostion(1, false, 0);
			CashPanel.MoveToPostion(1, false, 0);
		}
	}

    //--------------------------------------------------------------
    //--------------------------------------------------------------
    private void Offer1Selected()
    {
        // Coin offers map in order to Purchase_Coins1 through Purchase_Coins6, with Offer6a and
        // Offer6b taking Coins7 and Coins8.
        InAppHandler.Purchase_Coins1();
        // Each offer records its tag after the InAppHandler call, using the same three logging
        // steps as the view methods.
        Constants.EventFlowString = Constants.EventFlowString +":Gold15";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold15", ":Play");
    }
    //--------------------------------------------------------------
    private void Offer2Selected()
    {
        InAppHandler.Purchase_Coins2();
        Constants.EventFlowString = Constants.EventFlowString +":Gold40";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold40", ":Play");
    }
    //--------------------------------------------------------------
    private void Offer3Selected()
    {
        InAppHandler.Purchase_Coins3();
        Constants.EventFlowString = Constants.EventFlowString +":Gold80";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold80", ":Play");
    }
    //--------------------------------------------------------------
    private void Offer4Selected()
    {
        InAppHandler.Purchase_Coins4();
        Constants.EventFlowString = Constants.EventFlowString +":Gold160";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold160", ":Play");
    }
    //--------------------------------------------------------------
    private void Offer5Selected()
    {
        InAppHandler.Purchase_Coins5();
        Constants.EventFlowString = Constants.EventFlowString +":Gold250";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold250", ":Play");
    }
    //--------------------------------------------------------------
    private void Offer6Selected()
    {
        InAppHandler.Purchase_Coins6();
        Constants.EventFlowString = Constants.EventFlowString +":Gold450";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold450", ":Play");
    }
	//--------------------------------------------------------------
	private void Offer6aSelected()
	{
		InAppHandler.Purchase_Coins7();
		Constants.EventFlowString = Constants.EventFlowString +":Gold700";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold700", ":Play");
	}
	//--------------------------------------------------------------
	private void Offer6bSelected()
	{
		InAppHandler.Purchase_Coins8();
		Constants.EventFlowString = Constants.EventFlowString +":Gold1000";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold1000", ":Play");
	}
    //--------------------------------------------------------------
    private void Offer7Selected()
    {
        // Cash numbering starts again here: Offer7 to Offer12 call Purchase_Cash1 to
        // Purchase_Cash6, and Offer12a and Offer12b call Cash7 and Cash8.
        InAppHandler.Purchase_Cash1();
        Constants.EventFlowString = Constants.EventFlowString +":Cash2070";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash2070", ":Play");
    }
    //--------------------------------------------------------------
    private void Offer8Selected()
    {
        InAppHandler.Purchase_Cash2();
        Constants.EventFlowString = Constants.EventFlowString +":Cash5520";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash5520", ":Play");
    }
    //--------------------------------------------------------------
    private void Offer9Selected()
    {
        InAppHandler.Purchase_Cash3();
        Constants.EventFlowString = Constants.EventFlowString +":Cash11040";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash11040", ":Play");
    }
    //--------------------------------------------------------------
    private void Offer10Selected()
    {
        InAppHandler.Purchase_Cash4();
        Constants.EventFlowString = Constants.EventFlowString +":Cash22080";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash22080", ":Play");
    }
	//--------------------------------------------------------------
	private void Offer11Selected()
	{
		InAppHandler.Purchase_Cash5();
		Constants.EventFlowString = Constants.EventFlowString +":Cash34500";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash34500", ":Play");
	}
	//--------------------------------------------------------------
	private void Offer12Selected()
	{
		InAppHandler.Purchase_Cash6();
		Constants.EventFlowString = Constants.EventFlowString +":Cash62100";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash62100", ":Play");
	}
	//--------------------------------------------------------------
	private void Offer12aSelected()
	{
		InAppHandler.Purchase_Cash7();
		Constants.EventFlowString = Constants.EventFlowString +":Cash96600";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash96600", ":Play");
	}
	//--------------------------------------------------------------
	private void Offer12bSelected()
	{
		InAppHandler.Purchase_Cash8();
		Constants.EventFlowString = Constants.EventFlowString +":Cash138000";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash138000", ":Play");
	}

    private void removeAdsSelected()
    {
        InAppHandler.Purchase_AdRemoval();
        // Ad removal logs through GAManager rather than the event flow strings, with the stored
        // level number in the event name.
        GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store:RemoveAds");
    }

    public void getLocalPrices()
    {
        // An empty price list leaves every label unchanged; otherwise only products whose ID is a
        // key in the dictionary get updated.
        if (Constants.InApp_PriceList.Count > 0)
        {
            for (int i = 0; i < inAppPrices.Length; i++)
            {
                if (Constants.InApp_PriceList.ContainsKey(inAppPrices[i].productId))
                {
                    // Each priceText object needs a TextMesh component, or GetComponent returns
                    // null and setting the text throws.
                    inAppPrices[i].priceText.GetComponent<TextMesh>().text = Constants.InApp_PriceList[inAppPrices[i].productId];
                }
            }
        }
    }


    //--------------------------------------------------------------

}
