using UnityEngine;
using System;
using System.Collections;

public class AirStrikeScript : MonoBehaviour {

	public static event Action OnAirstrikeComplete;

	public float strikeDelay = 2f;
	public float radius = 50f;
	public float damage = 1000f;

	public void launchStrike()
	{
		StartCoroutine(strike());
	}

	IEnumerator strike()
	{
		yield return new WaitForSeconds(strikeDelay);
		foreach(EnemyScript enemy in FindObjectsOfType<EnemyScript>())
		{
			if(!enemy.isCivilian && Vector3.Distance(enemy.transform.position, transform.position) <= radius)
				enemy.setDamage(damage, transform.position);
		}
		if(OnAirstrikeComplete != null)
			OnAirstrikeComplete();
	}
}
