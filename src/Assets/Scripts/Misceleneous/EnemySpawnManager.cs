using UnityEngine;

// The HUD's begin button sends OnBeginPressed here: the mission starts and, where the scene gives
// enemy prefabs, the level's enemies are spawned from its LevelData and counted down as they die.
public class EnemySpawnManager : MonoBehaviour {

	public int episode = 1;
	public int level = 1;
	public GameObject[] enemyPrefabs;
	public Transform[] spawnPoints;

	public void OnBeginPressed()
	{
		Constants.BeginPressed = true;
		Constants.getHud().ShowMissionDetailDialog(false);
		if (enemyPrefabs.Length == 0)
			return;
		LMC.currentLevelData = Methods.loadAndGetLevelData(episode, level);
		SADLevelManager levelManager = new SADLevelManager(LMC.currentLevelData);
		for (int i = 0, id; (id = levelManager.generateSADEnemyId()) != 404; i++)
		{
			Transform point = spawnPoints[i % spawnPoints.Length];
			EnemyScript enemy = ((GameObject)Instantiate(enemyPrefabs[id], point.position, point.rotation)).GetComponent<EnemyScript>();
			enemy.OnEnemyDead += onEnemyDead;
			enemy.onSpawn(levelManager.getEnemyData(id), null);
		}
	}

	void onEnemyDead(EnemyScript enemy)
	{
		LMC.g_enemyUnitsRemaining--;
	}
}
