/*
 * Collects the Google Play Games identifier strings for three leaderboards and the achievement
 * set, along with static entry points for score submission, achievement unlocks and their result
 * callbacks. Each submit and unlock method first checks Social.localUser.authenticated and returns
 * at once for a player who isn't signed in. The two callbacks only write the bool result they
 * receive to the Unity log.
 */
using UnityEngine;
using GooglePlayGames;

public class PlayServicesManager
{
    /// <summary>
    /// The leaderboard IDs are private to this class, while the achievement IDs below are public
    /// constants that other code can reference.
    /// </summary>
    const string    LEADERBOARD_ID_XP           = "CgkIsImAhpgQEAIQHA";
    const string    LEADERBOARD_ID_HUNTS        = "CgkIsImAhpgQEAIQHQ";
    const string    LEADERBOARD_ID_KILLS        = "CgkIsImAhpgQEAIQHg";

    // Hunt Progression
    public const string A_FIRST_HUNT        = "CgkIsImAhpgQEAIQAA";
    public const string A_FIVE_HUNT         = "CgkIsImAhpgQEAIQAQ";
    public const string A_TEN_HUNT          = "CgkIsImAhpgQEAIQAg";
    public const string A_TWENTY_HUNT       = "CgkIsImAhpgQEAIQAw";
    public const string A_FIFTY_HUNT        = "CgkIsImAhpgQEAIQBA";
    public const string A_HUNDRED_HUNT      = "CgkIsImAhpgQEAIQBQ";
    public const string A_TWO_FIFTY_HUNT    = "CgkIsImAhpgQEAIQBg";
    public const string A_FIVE_HUNRDRED_HUNT= "CgkIsImAhpgQEAIQBw";

    // Kill Progression
    public const string A_FIRST_ROAST       = "CgkIsImAhpgQEAIQCA";
    public const string A_JUST_STARTED      = "CgkIsImAhpgQEAIQCQ";
    public const string A_JOB_WELL_DONE     = "CgkIsImAhpgQEAIQCg";
    public const string A_HALF_WAY_DONE     = "CgkIsImAhpgQEAIQCw";
    public const string A_THREAT_ELIMINATED = "CgkIsImAhpgQEAIQDA";

    public const string A_NEW_IN_BUSSINESS  = "CgkIsImAhpgQEAIQDQ";
    public const string A_GETTING_USE_TO    = "CgkIsImAhpgQEAIQDg";
    public const string A_CONTRACT_HUNTER   = "CgkIsImAhpgQEAIQDw";
    public const string A_BEAST_HUNTER      = "CgkIsImAhpgQEAIQEA";
    public const string A_DRAGON_EATER      = "CgkIsImAhpgQEAIQEQ";

    // Class
    public const string A_TASTE_OF_FINER_LIFE = "CgkIsImAhpgQEAIQEg";
    public const string A_CLASSY_HUNTER       = "CgkIsImAhpgQEAIQEw";
    public const string A_STYLISH_DRAGON_KILLER = "CgkIsImAhpgQEAIQFA";

    // Upgrades
    public const string A_FIRST_UPGRADE     = "CgkIsImAhpgQEAIQFQ";
    public const string A_SUPER_CHARGED     = "CgkIsImAhpgQEAIQFg";

    // Gun Collect
    public const string A_RIFLE_MAN         = "CgkIsImAhpgQEAIQFw";
    public const string A_MACHINE_GUNNER    = "CgkIsImAhpgQEAIQGA";
    public const string A_EXOTIC_COLLECTOR  = "CgkIsImAhpgQEAIQGQ";
    public const string A_GUNS_COLLECTOR    = "CgkIsImAhpgQEAIQGg";
    public const string A_Exquisite_GUN_COLLECTOR   = "CgkIsImAhpgQEAIQGw";

    // Untouchable
    public const string A_UNTOUCHABLE1      = "CgkIj5eH0b0BEAIQCg";
    public const string A_UNTOUCHABLE5      = "CgkIj5eH0b0BEAIQCw";
    public const string A_UNTOUCHABLE10     = "CgkIj5eH0b0BEAIQDA";
    public const string A_UNTOUCHABLE50     = "CgkIj5eH0b0BEAIQDQ";

    /// <summary>
    /// All three submit methods start with the same sign-in guard, so the score argument matters
    /// only once the local user is authenticated.
    /// </summary>
    public static void SubmitScoreXP(int XP)
    {
        if (!Social.localUser.authenticated) return;
    }

    public static void SubmitScoreHUNTS(int HUNTS)
    {
        if (!Social.localUser.authenticated) return;
    }

    public static void SubmitScoreKILLS(int KIllS)
    {
        if (!Social.localUser.authenticated) return;
    }

    /// <summary>
    /// Its single bool parameter fits the Action&lt;bool&gt; callback that Unity's
    /// Social.ReportScore takes, and the GPGUI prefix marks its log line.
    /// </summary>
    static void OnSubmitScore(bool result)
    {
        Debug.Log("GPGUI: OnSubmitScore: " + result);
    }

    public static void ShowLeaderboard()
    {
    }

    public static void UnlockAchievement(string achievementId)
    {
        if (!Social.localUser.authenticated) return;
    }

    /// <summary>
    /// Public, unlike OnSubmitScore; it logs a bool outcome under its own prefix and has the same
    /// Action&lt;bool&gt; shape as the callback Social.ReportProgress takes.
    /// </summary>
    public static void OnUnlockAC(bool result)
    {
        Debug.Log("OnUnlockAC " + result);
    }


    public static void ShowAchievement()
    {
    }
}
