/*
 * Fills in and shows a reward popup from a LeaderBoardNewsBo, then runs a caller's callback once
 * the popup is dismissed. SetUp hides all four reward groups and sets the title and message text,
 * then turns on at most one group. OnOKPressed tweens the popup away and invokes the callback
 * stored by SetUp, so SetUp must run first.
 */
using UnityEngine;
using System;

public class RewardPopupHandler : MonoBehaviour {

	[SerializeField] private Transform CashGoldGun;
	[SerializeField] private Transform CashGold;
	[SerializeField] private Transform Cash;
	[SerializeField] private Transform RP;
	[SerializeField] private TextMesh Title;
	[SerializeField] private TextMesh Message;

	private System.Action popUpClosed;
	/// <summary>
	/// Category 0 shows text only and category 3 shows the RP group. Otherwise an item id above 0
	/// shows gold and cash and marks that gun unlocked, gold above 0 shows gold and cash, and cash
	/// above 0 shows cash alone. When all three are zero, no group is shown. "N0" adds group
	/// separators, so 12345 shows as 12,345 under a comma culture.
	/// </summary>
	public void SetUp (LeaderBoardNewsBo news, System.Action onClose)
	{
		this.popUpClosed = onClose;
		this.GetComponent<AnimateTweenUsingPositionArray> ().MoveToPostion (0);
		this.CashGoldGun.gameObject.SetActive (false);
		this.CashGold.gameObject.SetActive (false);
		this.Cash.gameObject.SetActive (false);
		this.RP.gameObject.SetActive (false);
		Title.text = news.newsTitle;
		Message.text = Constants.ResolveTextSize(news.news,50);
		if (news.newscategory == 0) {
			return;
		}
		if (news.newscategory == 3) {
			RP.gameObject.SetActive (true);
			RP.FindChild ("RP").GetComponent<TextMesh> ().text = news.gold.ToString ("N0");
		} else {
			//==== cash/gold/item reward based on itemid
			if (news.itemid > 0) {
				CashGoldGun.gameObject.SetActive (true);
				CashGoldGun.FindChild ("Gold").GetComponent<TextMesh> ().text = news.gold.ToString ("N0");
				CashGoldGun.FindChild ("Cash").GetComponent<TextMesh> ().text = news.cash.ToString ("N0");
				Constants.setIsGunUnLocked (news.itemid, true);
			} else {
				if (news.gold > 0) {
					CashGold.gameObject.SetActive (true);
					CashGold.FindChild ("Gold").GetComponent<TextMesh> ().text = news.gold.ToString ("N0");
					CashGold.FindChild ("Cash").GetComponent<TextMesh> ().text = news.cash.ToString ("N0");
				} else {
					if (news.cash > 0) {
						Cash.gameObject.SetActive (true);
						Cash.FindChild ("Cash").GetComponent<TextMesh> ().text = news.cash.ToString ("N0");
					}
				}
			}
		}
	}

	private void OnOKPressed()
	{
		this.GetComponent<AnimateTweenUsingPositionArray> ().MoveToPostion(1, false, 0, () => {
			this.popUpClosed.Invoke();
		});
	}
}
