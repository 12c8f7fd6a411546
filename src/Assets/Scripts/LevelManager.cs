/*
 * Works out one level's enemy roster and balance numbers, then hands out spawn IDs one at a time
 * from that roster. Each constructor sets the level first. calculateEnemyAttackStrategy then fills
 * the per-tier unit counts, the squad list and the total, and ends by calling
 * calculateEnemyHealth, so every value comes from that one level number. generateEnemySpawnId
 * draws from the same counters and decrements them, which is why the count getters fall as a level
 * is played. The health values feed getEnemyHealth, which in turn prices the stage cash reward.
 */
using UnityEngine;

public class LevelManager
{
    /// <summary>
    /// Tier IDs that generateEnemySpawnId returns, that are stored in the squad array and that
    /// getEnemyHealth takes as keys; the spawner also returns -1 for a squad spawn and 0 when
    /// nothing is picked.
    /// </summary>
    private const int ENEMY_T1 = 1;
    private const int ENEMY_T2 = 2;
    private const int ENEMY_T3 = 3;
    private const int ENEMY_T4 = 4;
    /// <summary>
    /// Boss is only a health key here; the spawner never returns it.
    /// </summary>
    private const int ENEMY_BOSS = 5; 
    /// <summary>
    /// Remaining tier units plus remaining squad spawns, rebuilt from the counters at the start of
    /// each generateEnemySpawnId call.
    /// </summary>
    private float mTotalEnemyUnits;
    private float mEnemyUnitsT1;
    private float mEnemyUnitsT2;
    private float mEnemyUnitsT3;
    private float mEnemyUnitsT4;
    /// <summary>
    /// Cumulative thresholds on a 0 to 1000 scale; each tier's band is as wide as its share of
    /// mTotalEnemyUnits.
    /// </summary>
    private float mEnemyRangeT1;
    private float mEnemyRangeT2;
    private float mEnemyRangeT3;
    private float mEnemyRangeT4;
    private float mEnemySquadRange;
    private float mHealthT1;
    private float mHealthT2;
    private float mHealthT3;
    private float mHealthT4;
    private float mHealthBoss;
    public int mCurrentLevel = 1;
    /// <summary>
    /// Squad spawns still to hand out as ID -1, counted apart from mSquadArray.
    /// </summary>
    private int mTotalSquads;
    /// <summary>
    /// Length of mSquadArray, the sum of the four per-tier squad counts, not the size of any one
    /// squad.
    /// </summary>
    private int mSquadSize;
    private int mSquadsT1;
    private int mSquadsT2;
    private int mSquadsT3;
    private int mSquadsT4;
    private int[] mSquadArray;
    private int mCurrentLevelTotalEnemies;
    private bool mBossStatus = false;

    public LevelManager()
    {
        // The level comes from stored preferences and has to be set before
        // calculateEnemyAttackStrategy, which reads it.
        mCurrentLevel = PreferenceManager.getLevelNumber();
        calculateEnemyAttackStrategy();
        // Halves the same sum the level-number constructor uses; at level 7 that gives 48 / 2 =
        // 24.
        mCurrentLevelTotalEnemies = ((int)mTotalEnemyUnits - (mTotalSquads) + (mTotalSquads * mSquadSize))/2;
        // Every tenth level (10, 20, 30 and so on) is a boss level.
        if (mCurrentLevel % 10 == 0)
        {
            mBossStatus = true;
        }
        else
        {
            mBossStatus = false;
        }
    }

    public LevelManager(int levelNumber)
    {
        mCurrentLevel = levelNumber;

        calculateEnemyAttackStrategy();
        // Example at level 7: 36 total units, 3 squads and 5 squad entries give 36 - 3 + 3 * 5 =
        // 48.
        mCurrentLevelTotalEnemies = ((int)mTotalEnemyUnits -(mTotalSquads) + (mTotalSquads * mSquadSize));
        if (mCurrentLevel % 10 == 0)
        {
            mBossStatus = true;
        }
        else
        {
            mBossStatus = false;
        }
        Debug.Log(mCurrentLevelTotalEnemies);
    }

#region Enemy Availability
    /// <summary>
    /// These are live counts, lowered by each matching generateEnemySpawnId pick.
    /// </summary>
    public float getEnemySoldierCount()
    {
        return mEnemyUnitsT1;
    }
    
    /// <summary>
    /// Maps to the fourth tier; the tank and copter getters below map to T2 and T3.
    /// </summary>
    public float getEnemyCommandoCount()
    {
        return mEnemyUnitsT4;
    }
    
    public float getEnemyTankCount()
    {
        return mEnemyUnitsT2;
    }
    
    public float getEnemyCopterCount()
    {
        return mEnemyUnitsT3;
    }
    #endregion

#region Enemy Attack Strategy//to update units and squads allocation.
    private void airshooterEnemyStrategy()
    {

    }

    /// <summary>
    /// Only the constructors call this, so any counter it leaves unassigned keeps its default of 0.
    /// </summary>
    private void calculateEnemyAttackStrategy()
    {
        // The T2 window and squad growth repeat every 100 levels; levels 100, 200 and so on have a
        // relative number of 0.
        int relativeLevelNumber = mCurrentLevel % 100;

            // T1 units cycle through 26 to 30 over each run of five levels, e.g. level 7 gives (6
            // % 5) + 26 = 27.
            mEnemyUnitsT1 = ((mCurrentLevel-1) % 5) + 26;
            // relativeLevelNumber / 20 is integer division, so Mathf.Floor gets a whole number;
            // relative level 47 gives 5 + 2 = 7 T1 squads.
            mSquadsT1 = 5 + (int)Mathf.Floor(relativeLevelNumber / 20);

            // T2 units are 5 to 9 on relative levels 6 to 10, a fixed 2 above that, and stay 0 on
            // relative levels 0 to 5.
            if (relativeLevelNumber > 5 && relativeLevelNumber <= 10)
                mEnemyUnitsT2 = ((mCurrentLevel - 1) % 5) + 5;
            else if (relativeLevelNumber > 10)
                mEnemyUnitsT2 = 2;

            // T3 and T4 test the absolute level, so once unlocked they stay past each hundred;
            // level 12 gives (11 % 5) + 2 = 3 T3 units.
            if (mCurrentLevel > 10)
                mEnemyUnitsT3 = ((mCurrentLevel - 1) % 5) + 2;

            if (mCurrentLevel > 15)
            {
                mEnemyUnitsT4 = ((mCurrentLevel - 1) % 5) + 1;
                // T4 squads start at 2, plus one for every 20 relative levels.
                mSquadsT4 = 2 + (int)Mathf.Floor(relativeLevelNumber / 20);
            }

        // set Squad Size
        mSquadSize = mSquadsT1 + mSquadsT2 + mSquadsT3 + mSquadsT4;
        // The four loops fill consecutive index ranges in tier order, T1 first; level 16 gives
        // five ENEMY_T1 entries, then two ENEMY_T4.
        mSquadArray = new int[mSquadSize];

        for (int i = 0; i < mSquadsT1; i++)
        {
            mSquadArray[i] = ENEMY_T1;            
        }
        for (int i = mSquadsT1; i < mSquadsT1 + mSquadsT2; i++)
        {
            mSquadArray[i] = ENEMY_T2;
        }
        for (int i = mSquadsT1 + mSquadsT2; i < mSquadsT1 + mSquadsT2 + mSquadsT3; i++)
        {
            mSquadArray[i] = ENEMY_T3;
        }
        for (int i = mSquadsT1 + mSquadsT2 + mSquadsT3; i < mSquadsT1 + mSquadsT2 + mSquadsT3+mSquadsT4; i++)
        {
            mSquadArray[i] = ENEMY_T4;
        }
        // set total number of Enemies
        if(mCurrentLevel>1)
            mTotalSquads = 2+ (relativeLevelNumber % 20) / 5;
        else
            mTotalSquads = 1 + (relativeLevelNumber % 20) / 5;
        // Squad spawns are 2 plus one per five relative levels within each block of 20 (1 plus
        // that at level 1); level 7 gives 2 + 7 / 5 = 3, so the total is 27 + 6 + 0 + 0 + 3 = 36.
        mTotalEnemyUnits = mEnemyUnitsT1 + mEnemyUnitsT2 + mEnemyUnitsT3 + mEnemyUnitsT4 + mTotalSquads;
        // Health depends only on mCurrentLevel, so it is computed here along with the rest of the
        // level data.
        calculateEnemyHealth();
    }

    #endregion

#region EnemyHealth
    private void calculateEnemyHealth()
    {
//balancing logic
        mHealthT1 = 10.0f;
        // Compounds 1% per level: level 7 gives 10 * 1.01^7, about 10.72.
        for (int lvl = 0; lvl < mCurrentLevel; lvl++)
        {
            mHealthT1 *= 1.01f;
        }

        mHealthT2 = 100.0f;
        // A loop whose bound is zero or below doesn't run, so T2 stays 100 through level 5, T3
        // stays 80 through level 10 and T4 stays 200 through level 15.
        for (int lvl = 0; lvl < mCurrentLevel - 5; lvl++)
        {
            mHealthT2 *= 1.01f;
        }

        mHealthT3 = 80.0f;
        for (int lvl = 0; lvl < mCurrentLevel - 10; lvl++)
        {
            mHealthT3 *= 1.01f;
        }

        mHealthT4 = 200.0f;
        for (int lvl = 0; lvl < mCurrentLevel - 15; lvl++)
        {
            mHealthT4 *= 1.01f;
        }
        // Integer division raises boss health by 100 every ten levels: levels 20 and 25 both give
        // 400 + 2 * 100 = 600.
        mHealthBoss = 400 + ((mCurrentLevel/10)*100);


    }


    #endregion

#region Enemy Spawn ID
    /// <summary>
    /// Returns a tier ID from 1 to 4, -1 for a squad spawn or 0 when nothing is chosen, and lowers
    /// the matching counter on each pick.
    /// </summary>
    public int generateEnemySpawnId()
    {
        int enemyID = 0;
        // Rebuilding the total from the live counters makes each call weigh the tiers by what is
        // left, not by the starting roster.
        mTotalEnemyUnits = mEnemyUnitsT1 + mEnemyUnitsT2 + mEnemyUnitsT3 + mEnemyUnitsT4+mTotalSquads;
        if (mTotalEnemyUnits > 0.0f)
        {
            if (mCurrentLevel > 1)
            {
                int randomEnemyID = Methods.getRandomNumber(1000);
                // Example at the start of level 7 (27 T1, 6 T2, 3 squads, total 36): the bands end
                // at 750, about 916.7, 916.7, 916.7 and 1000, so a draw of 800 returns ENEMY_T2
                // and lowers its count.
                mEnemyRangeT1 = (mEnemyUnitsT1 / mTotalEnemyUnits) * 1000;
                mEnemyRangeT2 = mEnemyRangeT1 + (((mEnemyUnitsT2)) / (mTotalEnemyUnits)) * 1000;
                mEnemyRangeT3 = mEnemyRangeT2 + ((mEnemyUnitsT3) / (mTotalEnemyUnits)) * 1000;
                mEnemyRangeT4 = mEnemyRangeT3 + ((mEnemyUnitsT4) / (mTotalEnemyUnits)) * 1000;
				mEnemySquadRange = mEnemyRangeT4 + ((mTotalSquads) / (mTotalEnemyUnits)) * 1000;
                Debug.Log(randomEnemyID);
                Debug.Log("T1 " + mEnemyRangeT1 + " T2 " + mEnemyRangeT2 + " T3 " + mEnemyRangeT3 + " T4 " + mEnemyRangeT4);


                // A tier with no units left has an empty band and can't be picked; a draw that
                // lands in no band leaves enemyID at 0.
                if (randomEnemyID < mEnemyRangeT1)
                { enemyID = ENEMY_T1; mEnemyUnitsT1--; }
                else if (randomEnemyID >= mEnemyRangeT1 && randomEnemyID < mEnemyRangeT2)
                { enemyID = ENEMY_T2; mEnemyUnitsT2--; }
                else if (randomEnemyID >= mEnemyRangeT2 && randomEnemyID < mEnemyRangeT3)
                { enemyID = ENEMY_T3; mEnemyUnitsT3--; }
                else if (randomEnemyID >= mEnemyRangeT3 && randomEnemyID < mEnemyRangeT4)
                { enemyID = ENEMY_T4; mEnemyUnitsT4--; }
				else if (randomEnemyID >= mEnemyRangeT4 && randomEnemyID < mEnemySquadRange)
				{ enemyID = -1; mTotalSquads--; }
            }
            else
            {
                // Level 1 follows a fixed order: T1 until five remain, then squads, then any T2 to
                // T4, then the last T1s. With 26 T1 and 1 squad that is 21 ENEMY_T1, one -1, five
                // more ENEMY_T1, then 0 once everything is used.
                if (mEnemyUnitsT1 > 5)
                { enemyID = ENEMY_T1; mEnemyUnitsT1--; }
                else if (mTotalSquads > 0)
                { enemyID = -1; mTotalSquads--; }
                else if (mEnemyUnitsT2 > 0)
                { enemyID = ENEMY_T2; mEnemyUnitsT2--; }
                else if (mEnemyUnitsT3 > 0)
                { enemyID = ENEMY_T3; mEnemyUnitsT3--; }
                else if (mEnemyUnitsT4 > 0)
                { enemyID = ENEMY_T4; mEnemyUnitsT4--; }
                else
                { enemyID = ENEMY_T1; mEnemyUnitsT1--; }
            }
        }
        else
        {
            enemyID = 0;
        }

        return enemyID;
    }
#endregion

    /// <summary>
    /// Unknown type IDs, including the spawner's -1 and 0, give a health of 0.
    /// </summary>
    public float getEnemyHealth(int pEnemyType)
    {
        switch (pEnemyType)
        {
            case ENEMY_T1:
                return mHealthT1;
            case ENEMY_T2:
                return mHealthT2;
            case ENEMY_T3:
                return mHealthT3;
            case ENEMY_T4:
                return mHealthT4;
            case ENEMY_BOSS:
                return mHealthBoss;
            default:
                return 0;
        }
        
    }

    /// <summary>
    /// Base 2, plus 2 at a health percent of 70 or more, plus 4 on boss levels; level 20 with 75
    /// gives 8.
    /// </summary>
    public int calculateStagebonus(float healthPercent)
    {
        int levelBonus = 2;
        if (healthPercent>=70)
        {
            levelBonus += 2;
        }
        if(getBossStatus()){
            levelBonus += 4;
        }
        return levelBonus;
    }

    public int calculateStageCompletionCash()
    {
        // Scales the payout by the random 500 to 700 value divided by 1000.
        float paytablePercent = Methods.getRandomNumber(500, 700) / 1000.0f;
        // Weighs each tier's health for the current level by a kill count from Constants; T4 isn't
        // part of the sum.
        float baseCash = (Constants.kill_count_copter * getEnemyHealth(ENEMY_T3)) + (Constants.kill_count_tank * getEnemyHealth(ENEMY_T2)) + (Constants.kill_count_soldier * getEnemyHealth(ENEMY_T1));
        // The cast truncates: a factor of 0.6 on a base of 105.5 pays 63.
        int paytable = (int)(paytablePercent * baseCash);
        if (getBossStatus())
        {
            // Boss levels add the whole boss health without scaling, e.g. 600 at level 20.
            paytable += (int)getEnemyHealth(ENEMY_BOSS);
        }

        return paytable;
    }
#region Accessors
    /// <summary>
    /// Returns the field's own array, so any change the caller makes shows up here too.
    /// </summary>
    public int[] getEnemySquad()
    {
        return mSquadArray;
    }

    /// <summary>
    /// Only the level number and the stored preference move forward; counts, squads and health keep
    /// this level's values until a new LevelManager is built.
    /// </summary>
    public void loadNextLevel()
    {
        mCurrentLevel+=1;//auto loads next level
        PreferenceManager.setLevelNumber(mCurrentLevel);
    }

    public int getCurrentLevel()
    {
        return mCurrentLevel;
    }

    /// <summary>
    /// Like loadNextLevel, this recomputes no level data.
    /// </summary>
    public void setCurrentLevel(int mCurrentLevel)
    {
        this.mCurrentLevel = mCurrentLevel;
    }

    public int getCurrentLevelTotalEnemies()
    {
        return mCurrentLevelTotalEnemies;
    }

    public void setCurrentLevelTotalEnemies(int mCurrentLevelTotalEnemies)
    {
        this.mCurrentLevelTotalEnemies = mCurrentLevelTotalEnemies;
    }

    public bool getBossStatus()
    {
        return mBossStatus;
    }

    public void setBossStatus(bool mBossStatus)
    {
        this.mBossStatus = mBossStatus;
    }

    /// <summary>
    /// Holds the total from the last generateEnemySpawnId call, taken before that call's decrement,
    /// so after a successful pick it is one above the live counters.
    /// </summary>
    public float getTotalEnemyUnits()
    {
        return mTotalEnemyUnits;
    }

    public void setTotalEnemyUnits(float mTotalEnemyUnits)
    {
        this.mTotalEnemyUnits = mTotalEnemyUnits;
    }

    #endregion
}
