/*
 * Wraps the native game services plugin: it holds achievement name constants, builds leaderboard
 * IDs from mode and sub-mode, and opens the leaderboard and achievement screens. Start records
 * once whether game services are available, and the static show methods do nothing while that flag
 * is false. They therefore need an instance in the scene to have run Start. The classic and
 * strategy win counters are read from PlayerPrefs on first access and written back on every set.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using System.Collections.Generic;

public class GameServicesManager : MonoBehaviour {
       
    //Achievement Ids
    public const string Solitaire_Savvy = "Solitaire Savvy";
    public const string Classic_Adept = "Classic Adept";
    public const string Game_Planner = "Game Planner";
    public const string Classic_Master = "Classic Master";

    public const string Grand_Schemer = "Grand Schemer";
    public const string Pyramid_Master = "Pyramid Master";
    public const string Grand_Master = "Grand Master";

    public const string Make_it_seem_easy = "Make it seem easy";
    public const string So_many_possibilities = "So many possibilities";
    public const string No_Luck_Needed = "No Luck Needed";

    public static int SelectedSuits = 0;

    /// <summary>
    /// Used as the sub-mode of every board opened by ShowLeaderboardUI.
    /// </summary>
    public static int DrawCardsOption = 0;

    //Leader Ids
    public static string SHORTEST_TIME_BOARD(int mode, int subMode)
    {
        // Mode 1 with sub-mode 3 gives SHORTEST_TIME_BOARD_MODE_1_3; the other two builders follow
        // the same pattern.
        return "SHORTEST_TIME_BOARD_MODE_" + mode + "_" + subMode;
    }

    public static string HIGHEST_SCORE_BOARD(int mode, int subMode)
    {
        return "HIGHEST_SCORE_BOARD_MODE_" + mode + "_" + subMode;
    }
    public static string LOWEST_MOVE_BOARD(int mode, int subMode)
    {

        return "LOWEST_MOVE_BOARD_MODE_" + mode + "_" + subMode;
    }

    Leaderboard m_curLeaderboard;
    private int m_maxScoreResults = 20;

    private int NumberOfConsecutiveGameWin;

    private int hintCountInOneGame;

    Dictionary<string, Achievement> m_achievements = new Dictionary<string, Achievement>();
    /// <summary>
    /// -1 marks a counter not yet read from PlayerPrefs.
    /// </summary>
    private int numberOfClassicGameWin = -1;
    private int numberOfStrategyGameWin = -1;

    public enum LeaderboardType
    {
        HIGHEST_SCORE,
        LOWEST_MOVES,
        SHORTEST_TIME
    }

    /// <summary>
    /// The setter only ever raises the value: setting 2 when 5 is stored keeps 5, yet still writes
    /// 5 back.
    /// </summary>
    private int NumberOfClassicGameWin
    {
        get
        {
            if (numberOfClassicGameWin == -1)
            {
                numberOfClassicGameWin = PlayerPrefs.GetInt(
                    "NumberOfClassicGameWin", 0);
            }
            return numberOfClassicGameWin;
        }
        set
        {
            if (numberOfClassicGameWin == -1)
            {
                numberOfClassicGameWin = PlayerPrefs.GetInt(
                    "NumberOfClassicGameWin", 0);
            }
            if (numberOfClassicGameWin < value)
            {
                numberOfClassicGameWin = value;
            }
            PlayerPrefs.SetInt("NumberOfClassicGameWin", numberOfClassicGameWin);
        }
    }

    /// <summary>
    /// Same lazy load and raise-only rule as NumberOfClassicGameWin, under its own PlayerPrefs key.
    /// </summary>
    private int NumberOfStrategyGameWin
    {
        get
        {
            if (numberOfStrategyGameWin == -1)
            {
                numberOfStrategyGameWin = PlayerPrefs.GetInt(
                    "NumberOfStrategyGameWin", 0);
            }
            return numberOfStrategyGameWin;
        }
        set
        {
            if (numberOfStrategyGameWin == -1)
            {
                numberOfStrategyGameWin = PlayerPrefs.GetInt(
                    "NumberOfStrategyGameWin", 0);
            }
            if (numberOfStrategyGameWin < value)
            {
                numberOfStrategyGameWin = value;
            }
            PlayerPrefs.SetInt("NumberOfStrategyGameWin", numberOfStrategyGameWin);
        }
    }

    /// <summary>
    /// Static, so the flag set by one instance's Start serves every caller; it is false until then.
    /// </summary>
    static bool isAvailable;

    void Start()
    {
        isAvailable = NPBinding.GameServices.IsAvailable();
    }

    /// <summary>
    /// Shows the board of the type for mode and the current DrawCardsOption.
    /// </summary>
    public static void ShowLeaderboardUI(LeaderboardType type, int mode)
    {
        if (!isAvailable)
        {
            return;
        }
        // The nested conditional sends HIGHEST_SCORE and LOWEST_MOVES to their builders and any
        // other type to the shortest-time board.
        NPBinding.GameServices.ShowLeaderboardUI(type == LeaderboardType.HIGHEST_SCORE ? HIGHEST_SCORE_BOARD(mode, DrawCardsOption)
            : type == LeaderboardType.LOWEST_MOVES ? LOWEST_MOVE_BOARD(mode, DrawCardsOption) : SHORTEST_TIME_BOARD(mode, DrawCardsOption));
    }

    public static void ShowAchievementUI()
    {
        if (isAvailable)
        {
            NPBinding.GameServices.ShowAchievementsUI();
        }
    }

}
