using UnityEngine;

public class LevelData : ScriptableObject
{
	public enum MissionType {StandAndDeliver, PointAtoB};

	public MissionType missionType;
	public int[] enemyCount;
	public EnemyDO[] enemyData;
}
