/*
 * Holds static game state shared across scenes: the current run (level, score, lives, counters and
 * nuclears), a saved copy kept in PlayerPrefs, the ranked score, the language and the store links.
 * Initialize runs its body once. It sets the language and platform links, starts a new game, and
 * then loads the saved slot or fills default stored values. SaveProgress writes the current values
 * with the level advanced by one, and LoadGame copies the stored values back into the current run.
 * NextLevel and BackToMenu switch scenes by build index, and GenerateScoreString encodes the score
 * after URL_RANKING.
 */
using System;
using UnityEngine;

[Serializable]
public class GameManager : MonoBehaviour
{
  [NonSerialized]
  public static RuntimePlatform PLATFORM;
  
  [NonSerialized]
  public static string URL_DIGITAL_STORE;
  
  [NonSerialized]
  public static string LANGUAGE;
  
  [NonSerialized]
  public static string INFO;
  
  /// <summary>
  /// Without an initializer this is 0, so the four directions are 0 to 3.
  /// </summary>
  [NonSerialized]
  public static int DIRECTION_UP;
  
  /// <summary>
  /// Without an initializer this is 0, which serves as the menu scene index; levels load scene 1.
  /// </summary>
  [NonSerialized]
  public static int LOAD_MENU;
  
  /// <summary>
  /// When true, NextLevel returns to the menu after LAST_DEMO_LEVEL.
  /// </summary>
  [NonSerialized]
  public static bool IS_DEMO;
  
  [NonSerialized]
  public static int currentLevel;
  
  [NonSerialized]
  public static int currentScore;
  
  [NonSerialized]
  public static int currentLifes;
  
  [NonSerialized]
  public static int currentCounters;
  
  [NonSerialized]
  public static int currentNuclears;
  
  [NonSerialized]
  public static int storedScore;
  
  [NonSerialized]
  public static int storedLevel;
  
  [NonSerialized]
  public static int storedLifes;
  
  [NonSerialized]
  public static int storedCounters;
  
  [NonSerialized]
  public static int storedNuclears;
  
  [NonSerialized]
  public static int rankedScore;
  
  [NonSerialized]
  public static bool allowContinue;
  
  [NonSerialized]
  public static bool onIphone;
  
  [NonSerialized]
  private const int INITIAL_LIFES = 10;
  
  [NonSerialized]
  private const int INITIAL_COUNTERS = 10;
  
  [NonSerialized]
  private const int INITIAL_NUCLEARS = 10;
  
  [NonSerialized]
  private static bool isInitialized;
  
  [NonSerialized]
  public static string URL_RANKING = string.Empty;
  
  [NonSerialized]
  public static string URL_FULL_GAME = string.Empty;
  
  [NonSerialized]
  public static int ID_GAME = 4;
  
  [NonSerialized]
  public static int ID_RANKING = 4;
  
  [NonSerialized]
  public static int DIRECTION_DOWN = 1;
  
  [NonSerialized]
  public static int DIRECTION_LEFT = 2;
  
  [NonSerialized]
  public static int DIRECTION_RIGHT = 3;
  
  [NonSerialized]
  public static int LOAD_LEVELS = 1;
  
  [NonSerialized]
  public static int LAST_DEMO_LEVEL = 5;
  
  /// <summary>
  /// Random.Range with int bounds excludes the upper bound, and the code passes length−1, so picks
  /// come only from indices 0 to 11.
  /// </summary>
  [NonSerialized]
  private static string[] ALPHANUMERIC = new string[]{"1","p","0","4","5","6","7","8","6","j","0","4","9"};

  public static void Initialize()
  {
      // The guard keeps repeated calls from reloading state or calling Achievement.Initialize
      // again.
      if (!GameManager.isInitialized)
      {
          GameManager.SetLanguage();

          // PLATFORM is always set to IPhonePlayer; onIphone holds the real platform check.
          GameManager.PLATFORM = RuntimePlatform.IPhonePlayer;
          GameManager.onIphone = UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer;
          if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
          {
              GameManager.URL_DIGITAL_STORE = "http://store.example/games/iphone/";
              GameManager.URL_FULL_GAME = "http://itunes.apple.com/us/app/submarine-crusher-gold/id458644767?l=es&ls=1&mt=8";
          }
          else
          {
              GameManager.URL_DIGITAL_STORE = "http://store.example/games/android/";
              GameManager.URL_FULL_GAME = "https://market.android.com/details?id=com.example.submarineCrusherGold";
          }
          // The current run always starts fresh; stored values reach it only through LoadGame.
          GameManager.NewGame();

          GameManager.isInitialized = true;

          // Only the storedLevel key decides whether a saved slot exists; the other values are
          // read assuming they were saved with it.
          if (UnityEngine.PlayerPrefs.HasKey("storedLevel"))
          {
              GameManager.storedLevel = UnityEngine.PlayerPrefs.GetInt("storedLevel");
              GameManager.storedScore = UnityEngine.PlayerPrefs.GetInt("storedScore");
              GameManager.storedLifes = UnityEngine.PlayerPrefs.GetInt("storedLifes");
              GameManager.storedCounters = UnityEngine.PlayerPrefs.GetInt("storedCounters");
              GameManager.storedNuclears = UnityEngine.PlayerPrefs.GetInt("storedNuclears");
              GameManager.allowContinue = true;
          }
          else
          {
              GameManager.storedLevel = 0;
              GameManager.storedScore = 1;
              GameManager.storedLifes = GameManager.INITIAL_LIFES;
              GameManager.storedCounters = GameManager.INITIAL_COUNTERS;
              GameManager.storedNuclears = GameManager.INITIAL_NUCLEARS;
              GameManager.allowContinue = false;
          }
          if (UnityEngine.PlayerPrefs.HasKey("rankedScore"))
              GameManager.rankedScore = UnityEngine.PlayerPrefs.GetInt("rankedScore");
          else
              GameManager.rankedScore = 0;
          Achievement.Initialize();
      }
      return;
  }

  /// <summary>
  /// The level is incremented before the check. Demo example: going from 4 to 5, 5 &lt; 5 is false,
  /// so the menu loads and the level resets to 1. Outside demo mode the level scene always loads.
  /// </summary>
  public static void NextLevel()
  {
      GameManager.currentLevel++;
      if (!GameManager.IS_DEMO || GameManager.currentLevel < GameManager.LAST_DEMO_LEVEL)
          UnityEngine.Application.LoadLevel(GameManager.LOAD_LEVELS);
      else
      {
          GameManager.currentLevel = 1;
          UnityEngine.Application.LoadLevel(GameManager.LOAD_MENU);
      }
      return;
  }

  public static void BackToMenu()
  {
      UnityEngine.Application.LoadLevel(GameManager.LOAD_MENU);
      return;
  }

  /// <summary>
  /// The level is stored as current + 1, so continuing resumes at the following level. The values
  /// are then read back, so the stored fields mirror PlayerPrefs.
  /// </summary>
  public static void SaveProgress()
  {
      GameManager.allowContinue = true;
      UnityEngine.PlayerPrefs.SetInt("storedLevel", GameManager.currentLevel + 1);
      UnityEngine.PlayerPrefs.SetInt("storedScore", GameManager.currentScore);
      UnityEngine.PlayerPrefs.SetInt("storedLifes", GameManager.currentLifes);
      UnityEngine.PlayerPrefs.SetInt("storedCounters", GameManager.currentCounters);
      UnityEngine.PlayerPrefs.SetInt("storedNuclears", GameManager.currentNuclears);
      GameManager.storedLevel = UnityEngine.PlayerPrefs.GetInt("storedLevel");
      GameManager.storedScore = UnityEngine.PlayerPrefs.GetInt("storedScore");
      GameManager.storedLifes = UnityEngine.PlayerPrefs.GetInt("storedLifes");
      GameManager.storedCounters = UnityEngine.PlayerPrefs.GetInt("storedCounters");
      GameManager.storedNuclears = UnityEngine.PlayerPrefs.GetInt("storedNuclears");
      return;
  }

  /// <summary>
  /// Overwrites the ranked score unconditionally, even with a lower score.
  /// </summary>
  public static void SetRankedScore()
  {
      GameManager.rankedScore = GameManager.currentScore;
      UnityEngine.PlayerPrefs.SetInt("rankedScore", GameManager.rankedScore);
      return;
  }

  public static void LoadGame()
  {
      GameManager.currentLevel = GameManager.storedLevel;
      GameManager.currentScore = GameManager.storedScore;
      GameManager.currentLifes = GameManager.storedLifes;
      GameManager.currentCounters = GameManager.storedCounters;
      GameManager.currentNuclears = GameManager.storedNuclears;
      return;
  }

  public static void NewGame()
  {
      GameManager.currentLevel = 1;
      GameManager.currentScore = 0;
      GameManager.currentLifes = GameManager.INITIAL_LIFES;
      GameManager.currentCounters = GameManager.INITIAL_COUNTERS;
      GameManager.currentNuclears = GameManager.INITIAL_NUCLEARS;
      return;
  }

  /// <summary>
  /// Example: ID_GAME 4, ID_RANKING 4 and score 100 give URL_RANKING + a + "14" + b + "14" + c +
  /// "700", where a, b and c are random picks. Each length digit tells how many ID digits follow.
  /// The multiplication by 7 is unchecked, so scores above about 306 million wrap.
  /// </summary>
  public static string GenerateScoreString()
  {
      string _alphaOneStr = GameManager.ALPHANUMERIC[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length(GameManager.ALPHANUMERIC) - 1)];
      string _gameIdLengthStr = (GameManager.ID_GAME < 10 ? 1 : 2).ToString();
      string _gameIdStr = GameManager.ID_GAME.ToString();
      string _alphaTwoStr = GameManager.ALPHANUMERIC[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length(GameManager.ALPHANUMERIC) - 1)];
      string _rankingIdLengthStr = (GameManager.ID_RANKING < 10 ? 1 : 2).ToString();
      string _rankingIdStr = GameManager.ID_RANKING.ToString();
      string _alphaThreeStr = GameManager.ALPHANUMERIC[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length(GameManager.ALPHANUMERIC) - 1)];
      string _scoreStr = (GameManager.currentScore * 7).ToString();
      return GameManager.URL_RANKING + _alphaOneStr + _gameIdLengthStr + _gameIdStr + _alphaTwoStr + _rankingIdLengthStr + _rankingIdStr + _alphaThreeStr + _scoreStr;
  }

  /// <summary>
  /// Off iPhone, the system language name maps to es, fr or tr, otherwise en; on iPhone, the
  /// language comes from the "language" preference.
  /// </summary>
  public static void SetLanguage()
  {
      GameManager.LANGUAGE = "en";
      if (UnityEngine.Application.platform != RuntimePlatform.IPhonePlayer)
          if (UnityEngine.Application.systemLanguage.ToString() == "Spanish")
              GameManager.LANGUAGE = "es";
          else if (UnityEngine.Application.systemLanguage.ToString() == "French")
              GameManager.LANGUAGE = "fr";
          else if (UnityEngine.Application.systemLanguage.ToString() == "Turkish")
              GameManager.LANGUAGE = "tr";
          else
              GameManager.LANGUAGE = "en";
      else
          GameManager.LANGUAGE = UnityEngine.PlayerPrefs.GetString("language");
      return;
  }
  
  public virtual void Main()
  {
    return;
  }
}
