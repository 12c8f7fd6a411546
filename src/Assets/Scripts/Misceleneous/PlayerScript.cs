using UnityEngine;
using System;

public class PlayerScript : MonoBehaviour {

	public static event Action OnGameOver;
	public static event Action OnShieldDisaled;

	public float MaxHealth = 100f;
	public float playerCurrentHealth;
	public float shieldTime = 10f;
	public float hitSpriteTime = 1f;
	public tk2dSprite hitSprite;
	public GameObject GameItems;

	bool isShieldOn = false;

	void Awake()
	{
		MaxHealth = PreferenceManager.getPlayeHealth();
		playerCurrentHealth = MaxHealth;
	}

	public void updatePlayerDetails()
	{
		float percent = getHealth();
		MaxHealth = PreferenceManager.getPlayeHealth();
		setHealth(percent);
	}

	public float getHealth()
	{
		return playerCurrentHealth / MaxHealth * 100f;
	}

	public void setHealth(float percent)
	{
		playerCurrentHealth = MaxHealth * percent / 100f;
		FindObjectOfType<HudScript>().updateHealthBar();
	}

	public void setDamage(float damage)
	{
		DamageHealth(damage);
	}

	public void DamageHealth(float damage)
	{
		if(isShieldOn || isPlayerDead())
			return;

		playerCurrentHealth = Mathf.Max(playerCurrentHealth - damage, 0f);
		FindObjectOfType<HudScript>().updateHealthBar();
		if(isPlayerDead() && OnGameOver != null)
			OnGameOver();
	}

	public bool isPlayerDead()
	{
		return playerCurrentHealth <= 0f;
	}

	public void enableShield()
	{
		isShieldOn = true;
		CancelInvoke("disableShield");
		Invoke("disableShield", shieldTime);
	}

	void disableShield()
	{
		isShieldOn = false;
		if(OnShieldDisaled != null)
			OnShieldDisaled();
	}

	public void CalculateEnemyDirection(Transform enemy)
	{
		Transform view = Camera.main.transform;
		Vector3 dir = enemy.position - view.position;
		float angle = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg - view.eulerAngles.y;
		hitSprite.transform.localEulerAngles = new Vector3(0f, 0f, -angle);
		hitSprite.gameObject.SetActive(true);
		CancelInvoke("hideHitSprite");
		Invoke("hideHitSprite", hitSpriteTime);
	}

	void hideHitSprite()
	{
		hitSprite.gameObject.SetActive(false);
	}
}
