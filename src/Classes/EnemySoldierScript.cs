using UnityEngine;

public class EnemySoldierScript : EnemyScript
{
    public GameObject HeadArea;
}
