using System;
using System.Linq;
using UnityEngine;
using Xunit;

// J21: the small behaviours of the example's "Behaviours" scene.
public class BehaviourTests : GameTest
{
	static T Find<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }

	static GameObject Named(string name) { return UnityEngine.Object.FindObjectsOfType<Transform>().First(t => t.name == name).gameObject; }

	static void Near(float expected, float actual, float within = 0.01f) { Assert.InRange(actual, expected - within, expected + within); }

	static void Angle(float expected, float actual) { Near(0f, Constants.AngleDiff(expected, actual), 1f); }

	public BehaviourTests() { EngineHost.LoadScene("Behaviours"); }

	[Fact]
	public void TransformScriptsTurnFromTheStart()
	{
		EngineHost.Run(1f);
		Angle(180f, Find<RotationAnimScript>().transform.eulerAngles.y);
		Angle(10f, Find<UIRotate>().transform.eulerAngles.z);
		Angle(-1000f, Find<RotorRotation>().transform.eulerAngles.z);
		Assert.Equal(Vector3.zero, Find<FixedRotation>().transform.eulerAngles);
		Transform plane = Find<PlaneAroundScript>().transform, cube = GameObject.FindWithTag("Cube").transform;
		Near(2f, Vector3.Distance(plane.position, cube.position), 0.05f);
		Angle(260f, Mathf.Atan2(plane.position.x - cube.position.x, plane.position.z - cube.position.z) * Mathf.Rad2Deg);
	}

	[Fact]
	public void PoliceLightsCycleTheirRanges()
	{
		PoliceLights police = Find<PoliceLights>();
		EngineHost.Step();
		Assert.Equal(new[] { 9f, 1f }, new[] { police.redLight.range, police.blueLight.range });
		EngineHost.Run(0.5f);
		Assert.Equal(new[] { 4f, 6f }, new[] { police.redLight.range, police.blueLight.range });
	}

	[Fact]
	public void GlowPulsesTheSpriteAlpha()
	{
		tk2dSprite sprite = Find<GlowScript>().GetComponent<tk2dSprite>();
		EngineHost.Run(1.3f);
		Near(0.7f, sprite.color.a, 0.03f);
		Assert.Equal(1f, sprite.color.r);
	}

	[Fact]
	public void StickyBulletBlinksWithSoundAndExplodes()
	{
		Light light = Find<StickyBulletLight>().GetComponent<Light>();
		EngineHost.Run(0.11f);
		Assert.False(light.enabled);
		EngineHost.Run(0.1f);
		Assert.True(light.enabled);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<AudioSource>(), s => s.name == "One shot audio" && s.isPlaying);
		Scenes.Press("explode");
		Assert.Equal(light.transform.position, Named("Explosion(Clone)").transform.position);
	}

	[Fact]
	public void BloodSpillsUnderTheEnemyAndGrows()
	{
		bloodSpillScript blood = Find<bloodSpillScript>();
		EngineHost.Step();
		Assert.Equal(Vector3.zero, blood.bloodSpill.transform.localScale);
		foreach (bool indoor in new[] { false, true })
		{
			blood.is_indoor_enemy = indoor;
			blood.spillBlood(blood.transform);
			Assert.Null(blood.bloodSpill.transform.parent);
			Assert.Equal(blood.transform.position, blood.bloodSpill.transform.position);
			Angle(90f, blood.bloodSpill.transform.eulerAngles.x);
			Assert.Equal(indoor ? 0.01f : 0.02f, blood.bloodSpill.GetComponent<tk2dSprite>().scale.x);
			EngineHost.Run(4f);
			Assert.InRange(blood.bloodSpill.transform.localScale.y, indoor ? 0.2f : 0.4f, indoor ? 0.4f : 0.8f);
		}
	}

	[Fact]
	public void GunRecoilsBackAndReturns()
	{
		GunAnimScript guns = Find<GunAnimScript>();
		Scenes.Press("Gun1Call");
		Scenes.Press("Gun2Call");
		Scenes.Press("Gun4Call");
		EngineHost.Run(0.36f);
		Near(-0.0377f, guns.Gun1Parent.transform.localPosition.z, 0.002f);
		Near(1.9f, guns.Gun2Parent.transform.localPosition.z, 0.001f);
		EngineHost.Run(0.3f);
		Assert.Equal(0f, guns.Gun1Parent.transform.localPosition.z);
		Assert.Equal(-0.07119f, guns.transform.localPosition.z);
	}

	[Fact]
	public void SpecialGunPlaysItsClips()
	{
		SpecialGunAnimScript gun = Find<SpecialGunAnimScript>();
		Assert.False(gun.anim.isPlaying);
		gun.playAnim(SpecialGunAnimScript.GunState.Fire);
		gun.anim.Stop("Reload");
		Assert.True(gun.anim.isPlaying);
		gun.anim.Stop("Fire");
		Assert.False(gun.anim.isPlaying);
		gun.playAnim(SpecialGunAnimScript.GunState.Reload);
		gun.anim.Stop("Fire");
		Assert.True(gun.anim.isPlaying);
		gun.anim.Stop("Reload");
		Assert.False(gun.anim.isPlaying);
	}

	[Fact]
	public void HealthBarDrawsOverTheEnemyUntilGameOver()
	{
		HealthScript health = Find<HealthScript>();
		health.setHealth(0.5f);
		GUI.Drawn.Clear();
		EngineHost.Step();
		Assert.Contains("DrawTexture HealthBg (386,200,28,8)", GUI.Drawn);
		Assert.Contains("DrawTexture HealthBar (386,202,14,4)", GUI.Drawn);
		health.setHealth(-3f);
		Constants.isGameOver = true;
		GUI.Drawn.Clear();
		EngineHost.Step();
		Assert.DoesNotContain(GUI.Drawn, d => d.StartsWith("DrawTexture Health"));
		Constants.isGameOver = false;
		EngineHost.Step();
		Assert.Contains("DrawTexture HealthBar (386,202,0,4)", GUI.Drawn);
	}

	[Fact]
	public void IndicatorPointsAtLivingEnemiesOnTheRing()
	{
		EnemyIndicator indicator = Find<EnemyIndicator>();
		EngineHost.Step();
		Assert.DoesNotContain(GUI.Drawn, d => d.StartsWith("DrawTexture Arrow"));
		LMC.g_enemyUnitsRemaining = 1;
		EngineHost.Step();
		Assert.Contains("DrawTexture Arrow (384,224,32,32)", GUI.Drawn);
		indicator.transform.position = new Vector3(50, 0, 1);
		GUI.Drawn.Clear();
		EngineHost.Step();
		Assert.Contains("DrawTexture Arrow (571.5,224,32,32)", GUI.Drawn);
	}

	[Fact]
	public void EpisodeButtonLocksBelowItsLevel()
	{
		EpisodeButtonScript episode = Find<EpisodeButtonScript>();
		EngineHost.Step();
		Assert.False(episode.collider.enabled);
		Assert.Equal("UNLOCK AT LEVEL 5", episode.text.text);
		Assert.True(episode.lockSprite.activeSelf);
		ServerPreference.AddXP(400);
		EngineHost.LoadScene("Behaviours");
		episode = Find<EpisodeButtonScript>();
		EngineHost.Step();
		Assert.True(episode.collider.enabled);
		Assert.False(episode.lockSprite.activeSelf);
	}

	[Fact]
	public void CheckPointShowsTheSelectedGun()
	{
		CheckPointGuns guns = Find<CheckPointGuns>();
		Assert.Equal(new[] { true, false, false, false, false }, new[] { guns.Gun1, guns.Gun2, guns.Gun3, guns.Gun4, guns.Gun5 }.Select(g => g.activeSelf));
		PreferenceManager.setSelectedGun(4);
		guns.gameObject.SetActive(false);
		guns.gameObject.SetActive(true);
		Assert.Equal(new[] { false, false, false, true, false }, new[] { guns.Gun1, guns.Gun2, guns.Gun3, guns.Gun4, guns.Gun5 }.Select(g => g.activeSelf));
	}

	[Fact]
	public void SpaceTakesNumberedScreenshots()
	{
		Scenes.Press("Space");
		EngineHost.Step();
		Scenes.Press("Space");
		EngineHost.Step();
		Assert.Equal(new[] { "screenshot0.png", "screenshot1.png" }, EngineHost.Screenshots);
	}

	[Fact]
	public void CarDrivesAlongItsMovePoints()
	{
		MoveCar car = Find<MoveCar>();
		EngineHost.Step();
		Scenes.Press("moveCar");
		EngineHost.Run(2.2f);
		Assert.True(car.transform.position.z < 35f && car.transform.position.x > 15f);
		EngineHost.Run(4f);
		Assert.True(Vector3.Distance(car.transform.position, new Vector3(20, 0, 60)) < 5f);
		Assert.False(car.GetComponent<UnityEngine.NavMeshAgent>().enabled);
	}
}
