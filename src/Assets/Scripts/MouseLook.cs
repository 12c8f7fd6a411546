using UnityEngine;
using System;
using System.Collections;

// The player's view: the arrow keys turn it, the fire button (OnFirePressed) shoots along it.
public class MouseLook : MonoBehaviour
{
	public static event Action PlayerFire;

	public GameObject Guns;
	public Animator _SniperAnimator;
	public bool MovementTutorialOverride = false;

	public float lookStep = 2f;
	public float range = 1000f;
	public float sloMoScale = 0.1f;
	public float sloMoTime = 0.5f;

	void Update()
	{
		if (MovementTutorialOverride || Methods.isPausedVar)
			return;

		if (Input.GetKeyDown(KeyCode.LeftArrow))
			transform.Rotate(0f, -lookStep, 0f, Space.World);
		if (Input.GetKeyDown(KeyCode.RightArrow))
			transform.Rotate(0f, lookStep, 0f, Space.World);
		if (Input.GetKeyDown(KeyCode.UpArrow))
			transform.Rotate(-lookStep, 0f, 0f);
		if (Input.GetKeyDown(KeyCode.DownArrow))
			transform.Rotate(lookStep, 0f, 0f);
	}

	public void OnFirePressed()
	{
		Constants.IsFirstBulletFired = true;
		if (PlayerFire != null)
			PlayerFire();

		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, range))
		{
			EnemyScript enemy = hit.collider.GetComponentInParent<EnemyScript>();
			EnemyHealthScript target = hit.collider.GetComponentInParent<EnemyHealthScript>();
			if (enemy)
				enemy.setDamage(PreferenceManager.getAirGunDamage(PreferenceManager.getSelectedGun() - 1), hit.point);
			else if (target)
				target.OnHit(hit);
		}
	}

	public void StartSloMo()
	{
		StartCoroutine(sloMo());
	}

	IEnumerator sloMo()
	{
		Constants.IsInSlowMo = true;
		Methods.GAME_TIMESCALE = sloMoScale;
		Time.timeScale = sloMoScale;
		yield return new WaitForSeconds(sloMoTime);
		Constants.IsInSlowMo = false;
		Methods.GAME_TIMESCALE = 1f;
		Time.timeScale = 1f;
		FindObjectOfType<HudScript>().AllowSloMo();
	}
}
