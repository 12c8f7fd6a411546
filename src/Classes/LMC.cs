public class LMC
{
    public static LevelData currentLevelData;
    public static int g_enemyUnitsRemaining;
    public static int totalEnemyUnitsInScene;
    public static bool gameplayOver;
}
