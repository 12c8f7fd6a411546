using System;
using System.Linq;
using UnityEngine;
using Xunit;

// J20: the gameplay tutorial in the example's Gameplay scene, the menu tutorial in its Menu scene, as a fresh player meets them.
public class TutorialTests : GameTest
{
	Sniper3DGameplayTutorialManager tut;

	static bool Shown(Component c) { return c.gameObject.activeInHierarchy; }

	static void Press(params string[] buttons)
	{
		foreach (string b in buttons)
			EngineHost.Step(0.02f, () => Scenes.Press(b));
	}

	static Transform Aim { get { return Camera.main.transform; } }

	static string Tutorial { get { return Constants.EventTutorialString; } }

	void Play(int level = 1)
	{
		Constants.Selected_Level = level;
		EngineHost.LoadScene("Gameplay");
		EngineHost.Step();
		tut = UnityEngine.Object.FindObjectOfType<Sniper3DGameplayTutorialManager>();
	}

	static void LooksAt(Transform target)
	{
		Assert.InRange(Vector3.Dot(Aim.forward, (target.position - Aim.position).normalized), 0.9999f, 1.0001f);
	}

	[Fact]
	public void BeginShowsOnlyTheBeginHintOverTheHud()
	{
		Play();
		Assert.True(Shown(tut.BeginButton));
		Assert.DoesNotContain(new[] { tut.ZoomButton, tut.FireButton, tut.ZoomScope, tut.pauseButton, tut.StickyButton, tut.BreatherHighlight.parent, tut.bulletCapacityText }, Shown);
		EngineHost.Run(0.25f);
		Assert.InRange(tut.BeginHighlight.localScale.x, 1.1f, 1.2f);
	}

	[Fact]
	public void ZoomStepShowsTheZoomButtonOnceAndHoldsTheAim()
	{
		Play();
		Press("OnBeginPressed", "ForceZoomButton");
		Assert.False(Shown(tut.BeginButton));
		Assert.True(Shown(tut.ZoomButton) && Shown(tut.zoomInOutBar) && Shown(tut.ToggleZoomHighlight));
		Assert.Equal(":DragToTarget", Tutorial);
		Quaternion aim = Aim.rotation;
		Scenes.Press("LeftArrow");
		EngineHost.Step();
		Assert.Equal(aim, Aim.rotation);
		Press("ForceFireButton", "ForceZoomButton");
		Assert.False(Shown(tut.ZoomButton));
		Assert.Equal(1, GAManager.Instance.events.Count(e => e.EndsWith(":DragToTarget")));
	}

	[Fact]
	public void FireStepShowsTheFireButtonAndTheBullets()
	{
		Play();
		Press("ForceZoomButton", "ForceFireButton");
		Assert.False(Shown(tut.ZoomButton));
		Assert.True(Shown(tut.FireButton) && Shown(tut.FireHighlight) && Shown(tut.bulletCapacityText) && Shown(tut.currentBulletsText));
		Assert.Equal(":DragToTarget:ZoomSlider", Tutorial);
		Assert.Contains("GA: :DragToTarget:ZoomSlider", EngineHost.Log);
	}

	[Fact]
	public void StickyStepShowsTheStickyButtonAndSlidesItsArrowIn()
	{
		Play();
		Press("ForceStickyButton");
		Assert.True(Shown(tut.StickyButton));
		Assert.True(FindObjectOfType<MouseLook>().MovementTutorialOverride);
		EngineHost.Run(1.1f);
		Assert.Equal(new Vector3(0f, 40f, 0f), tut.StickyHighlight.GetComponentInChildren<AnimateTweenUsingPositionArray>().transform.localPosition);
		EngineHost.Run(0.2f);
		Assert.True(tut.StickyHighlight.localScale.x > 1.05f);
	}

	[Fact]
	public void ScopeStepShowsTheScopeButtonAndTheZoomBar()
	{
		Play();
		Press("ForceFireButton", "ForceZoomScope");
		Assert.False(Shown(tut.FireButton));
		Assert.True(Shown(tut.ZoomScope) && Shown(tut.zoomInOutBar));
		Assert.EndsWith(":TapZoom", Tutorial);
		EngineHost.Run(0.25f);
		Assert.True(tut.ZoomScopeHighlight.localScale.x > 1.1f);
	}

	[Fact]
	public void DragStepShowsOnlyTheDragHint()
	{
		Play();
		Press("ForceZoomScope", "ForceDrag");
		Assert.True(Shown(tut.Drag));
		Assert.False(Shown(tut.ZoomScope) || Shown(tut.zoomInOutBar));
	}

	[Fact]
	public void EliminationEndsTheTutorialAndShowsItsHintAfterSlowMotion()
	{
		Play();
		Press("ForceFireButton", "ForceElimination");
		Assert.False(Shown(tut.FireButton) || Shown(tut.Elimination));
		Assert.True(Shown(tut.FireHighlight) && Shown(tut.bulletCapacityText));
		Assert.Equal(":ZoomSlider:GoodJob", Tutorial);
		Press("ForceZoomButton", "ForceDrag");
		Assert.False(Shown(tut.ZoomButton) || Shown(tut.Drag));
		Press("OnSloMoPressed", "ForceElimination");
		Assert.True(Shown(tut.Elimination));
	}

	[Fact]
	public void SlowMotionTeachesTheBreathThenTurnsToTheEnemyAndStopsTime()
	{
		Play();
		Press("ForceFireButton", "OnSloMoPressed");
		Assert.Equal(0.1f, Time.timeScale);
		Assert.True(Shown(tut.SlowMO) && Shown(tut.BreatherHighlight) && tut.SlowMoBlockers.activeSelf);
		Assert.False(Shown(tut.FireButton) || FindObjectOfType<MouseLook>().MovementTutorialOverride);
		EngineHost.Run(12f);
		Assert.False(Shown(tut.SlowMO));
		Assert.True(Shown(tut.ForceSlowMO));
		LooksAt(tut.SlowMOTutorialEnemy.GetComponentInChildren<DummyHead>().transform);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void FollowEnemyKeepsTheAimOnTheTutorialEnemyUntilItIsShot()
	{
		Play(3);
		Press("OnSloMoPressed");
		Assert.True(tut.TutorialIsSlowMoPressed);
		Assert.Contains("Mission2:Tutorial:SlowTime", GAManager.Instance.events);
		Assert.StartsWith(":TapFire1:DragToTarget", Tutorial);
		Press("ForceFireButton");
		Transform head = tut.SlowMOTutorialEnemy.GetComponentInChildren<DummyHead>().transform;
		EngineHost.Run(1f);
		Vector3 seen = head.position;
		EngineHost.Run(1f);
		Assert.NotEqual(seen, head.position);
		LooksAt(head);
		Press("OnFirePressed");
		Assert.True(tut.SlowMOTutorialEnemy.GetComponent<EnemyHealthScript>().IsDead);
		EngineHost.Run(0.1f);
		Assert.Equal(1, Constants.HeadShots);
	}

	[Fact]
	public void DialogTypesItsWrappedTextWhileShown()
	{
		Play();
		Sniper3DTutorialDialog dialog = tut.BeginButton.GetComponent<Sniper3DTutorialDialog>();
		EngineHost.Run(0.5f);
		string typed = dialog.DescriptionTextMesh.text;
		Assert.InRange(typed.Length, 5, 12);
		Press("ForceZoomButton");
		EngineHost.Run(1f);
		Assert.Equal(typed, dialog.DescriptionTextMesh.text);
		Press("ForceBeginButton");
		Assert.Equal("", dialog.DescriptionTextMesh.text);
		EngineHost.Run(3f);
		Assert.Equal("Read your mission, then\ntap BEGIN.", dialog.DescriptionTextMesh.text);
	}

	[Fact]
	public void HandHintsSwipeToDragAndPointAtTheEnemy()
	{
		Play();
		Press("ForceDrag");
		Transform hand = tut.Drag.GetComponentInChildren<Sniper3DHandAnimation>().transform;
		EngineHost.Run(0.5f);
		Assert.Equal(100f, hand.localPosition.x, 1f);
		EngineHost.Run(0.5f);
		Assert.Equal(0f, hand.localPosition.x, 1f);
		Press("OnSloMoPressed");
		EngineHost.Run(10f);
		Sniper3DHandAnimation pointer = tut.ForceSlowMO.GetComponentInChildren<Sniper3DHandAnimation>();
		Assert.True(Shown(pointer.Hand));
		Vector3 enemy = pointer.cam.WorldToScreenPoint(pointer.DirectedTo.position);
		Assert.InRange(pointer.Hand.pixelInset.x, 400f, enemy.x);
		Press("ForceDrag");
		Assert.False(Shown(pointer.Hand));
	}

	static Sniper3DMenuTutorialManager OpenMenu()
	{
		Scenes.Start("Menu", () => EngineHost.Step());
		EngineHost.Run(0.5f);
		return FindObjectOfType<Sniper3DMenuTutorialManager>();
	}

	[Fact]
	public void MenuTutorialLeadsFromTheLevelToStartAndTheGunSwipe()
	{
		Sniper3DMenuTutorialManager menu = OpenMenu();
		Assert.True(Shown(menu.PlayButton));
		Assert.DoesNotContain(new[] { menu.LevelStart, menu.GunShop, menu.WeaponSwipe, menu.WeaponBuy, menu.WeaponSelect }, Shown);
		Assert.NotEqual(Vector3.one, menu.LevelButton.localScale);
		Assert.Contains("GA: Welcome", EngineHost.Log);
		Press("ForceLevelStart");
		Assert.False(Shown(menu.PlayButton));
		Assert.True(Shown(menu.LevelStart));
		Assert.Equal(Vector3.one, menu.LevelButton.localScale);
		EngineHost.Run(0.25f);
		Assert.Equal(Vector3.one, menu.LevelButton.localScale);
		Assert.True(menu.StartButton.localScale.x > 1.1f);
		Press("ForceWeaponSwipe");
		EngineHost.Run(1.9f);
		Assert.False(Shown(menu.WeaponSwipe) || PlayerPrefs.HasKey("SNIPER3D_STORE_TUTORIAL"));
		EngineHost.Run(0.1f);
		Assert.True(Shown(menu.WeaponSwipe));
		Assert.Equal(1, PlayerPrefs.GetInt("SNIPER3D_STORE_TUTORIAL", 0));
	}

	[Fact]
	public void ReturningPlayerSkipsBothTutorials()
	{
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
		Assert.False(Shown(OpenMenu().PlayButton));
		Assert.DoesNotContain("GA: Welcome", EngineHost.Log);
		Play();
		Assert.False(Shown(tut.BeginButton));
		Assert.True(Shown(tut.pauseButton) && Shown(tut.FireButton));
	}

	static T FindObjectOfType<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
}
