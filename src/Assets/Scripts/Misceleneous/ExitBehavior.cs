using UnityEngine;
using System;

public class ExitBehavior : MonoBehaviour {

	public static event Action OnGameOver;

	void OnTriggerEnter(Collider other)
	{
		EnemyScript enemy = other.GetComponent<EnemyScript>();
		if(enemy && !enemy.isCivilian && OnGameOver != null)
			OnGameOver();
	}
}
