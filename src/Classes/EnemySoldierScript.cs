using UnityEngine;

public class EnemySoldierScript : EnemyScript
{
    public GameObject HeadArea;

    public override void playDeathAnimation()
    {
        Constants.kill_count_soldier++;
        base.playDeathAnimation();
    }
}
