[System.Serializable]
public class EnemyDO
{
    public float health;
    public float moveSpeed;
    public float stopDistance;
    public float fireDamage;
    public float fireRate;
    public float recycleDelay;

    public void copyValues(EnemyDO pData)
    {
        health = pData.health;
        moveSpeed = pData.moveSpeed;
        stopDistance = pData.stopDistance;
        fireDamage = pData.fireDamage;
        fireRate = pData.fireRate;
        recycleDelay = pData.recycleDelay;
    }
}
