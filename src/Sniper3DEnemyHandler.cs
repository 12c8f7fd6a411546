using UnityEngine;
using System;

// Keeps the level's count: complete when no enemy remains (or the target score is reached), failed
// when a civilian is killed; any game over ends gameplay.
public class Sniper3DEnemyHandler : MonoBehaviour
{
    public static event Action OnGameOver;

    public int totalEnemies;
    public int currentScore;
    public int TargetScore;
    public bool isScoreLevel;
    public bool ShowScore;
    public TextMesh AddScoreMesh;
    public TextMesh CurrentScoreMesh;

    public bool IsLevelCompleted
    {
        get { return isScoreLevel ? currentScore >= TargetScore : LMC.g_enemyUnitsRemaining <= 0; }
    }

    void Start()
    {
        LMC.g_enemyUnitsRemaining = totalEnemies;
        LMC.gameplayOver = false;
    }

    void OnEnable()
    {
        EnemyScript.OnCivilianKilled += OnCivilianKilled;
        PlayerScript.OnGameOver += EndGameplay;
        ExitBehavior.OnGameOver += EndGameplay;
        PopUpTargetBehaviour.OnGameOver += EndGameplay;
    }

    void OnDisable()
    {
        EnemyScript.OnCivilianKilled -= OnCivilianKilled;
        PlayerScript.OnGameOver -= EndGameplay;
        ExitBehavior.OnGameOver -= EndGameplay;
        PopUpTargetBehaviour.OnGameOver -= EndGameplay;
    }

    void EndGameplay()
    {
        LMC.gameplayOver = true;
    }

    void Update()
    {
        if (!LMC.gameplayOver && IsLevelCompleted)
        {
            OnLevelComplete();
        }
    }

    void OnCivilianKilled()
    {
        Debug.Log("Civilian killed: mission failed");
        LMC.gameplayOver = true;
        if (OnGameOver != null)
        {
            OnGameOver();
        }
    }

    public void OnLevelComplete()
    {
        Debug.Log("Level complete");
        LMC.gameplayOver = true;
        FindObjectOfType<HudScript>().lvlComplete();
    }
}
