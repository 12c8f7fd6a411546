using UnityEngine;

public class EnemySpawnManager : MonoBehaviour {
}
