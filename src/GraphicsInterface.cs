/*
 * Draws the in-game HUD and pop-up dialogs, and drives the pause, save, retry, post and boss-info
 * flows by reading and writing the shared Simulator.state. Start initialises the shared libraries,
 * subscribes to the fade's finish events and computes screen-scaled layout. Update animates the
 * score toward Simulator.desireScore while playing, and OnGUI chooses what to draw from the
 * current state on each GUI pass. Dialog callbacks change Simulator.state and Time.timeScale,
 * which changes what OnGUI draws next. Boss info uses a uGUI canvas and two fade-on/fade-off
 * pairs, told apart by isFirstFade in FadeOnFinished and FadeOffFinished.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GraphicsInterface : MonoBehaviour
{
	public Text lifes;

	public Text missiles;

	public Text scores;

	public Text lefts;

	/// <summary>
	/// Read in OnGUI as the filled fraction of the boss bar: 1 draws it full, and 0.25 on a
	/// 240-pixel bar fills 60 pixels.
	/// </summary>
	[NonSerialized]
	public static float bossHealth = 1f;

	[NonSerialized]
	public static bool showGameOver;

	/// <summary>
	/// showPerfect is checked before showGameOver in OnGUI, so while both are set only the perfect
	/// banner shows.
	/// </summary>
	[NonSerialized]
	public static bool showBonus;

	[NonSerialized]
	public static bool showPerfect;

	public Text infoBoss;

	public Image infoImage;

	public GameObject canvasInfoBoss;

	public Texture2D GUIHeartTexture;

	public Texture2D GUICounterTexture;

	public Texture2D GUINuclearTexture;

	public GUISkin interfaceBossInfo;

	public GUISkin interfaceWindowPopup;

	public Simulator simulator;

	public Ship ship;

	public Texture blackAlpha;

	public Texture firebarBottom;

	public Texture firebarScale;

	public GUIStyle style;

	public FadeTexture fade;

	public GameObject panelBossInfo;

	private Texture captainTexture;

	private float textureHeight;

	private float textureWidth;

	private int initX;

	private int initY;

	private int finalY;

	private float margin;

	private string numOfLifes;

	private string numOfCounters;

	private string numOfNuclears;

	private Rect rectScore;

	private Rect rectBonus;

	private float scoreInitX;

	private float scoreFinalX;

	private float scoreWidth;

	/// <summary>
	/// Frame counter advanced in Update while playing; it wraps to 0 once it passes 10000.
	/// </summary>
	private int counter;

	/// <summary>
	/// Indexed by bossLevel - 1, so boss level 1 uses the first loaded element.
	/// </summary>
	private object[] bossTextures;

	private int showBonusCounter;

	private Rect healthBar;

	/// <summary>
	/// True for the opening fade pair of the boss-info card and false for the closing pair; the
	/// fade callbacks branch on it.
	/// </summary>
	private bool isFirstFade;

	/// <summary>
	/// Stops OnGUI from restarting the boss-info fade on every pass; CloseInfoBoss clears it for
	/// the next boss.
	/// </summary>
	private bool showingFade;

	public GraphicsInterface()
	{
		this.showBonusCounter = 300000;
	}

	public virtual void Start()
	{
		float num = 0.04f;
		TextLibrary.Initialize();
		WindowManager.Initialize();
		GameManager.Initialize();
		this.canvasInfoBoss.SetActive(false);
		this.panelBossInfo.SetActive(false);
		this.fade.fadeOffFinished += new FadeTexture.FadeOffFinished(this.FadeOffFinished);
		this.fade.fadeOnFinished += new FadeTexture.FadeOnFinished(this.FadeOnFinished);
		GraphicsInterface.showGameOver = false;
		GraphicsInterface.showBonus = false;
		GraphicsInterface.showPerfect = false;
		this.showingFade = false;
		this.bossTextures = Resources.LoadAll("Textures-boss", typeof(Sprite));
		// Layout scales from a 480-pixel reference width; on a 960-pixel screen screenScale is 2,
		// so the icon size is 20 by 20.
		float screenScale = Screen.width / 480f;
		this.textureHeight = 10f * screenScale;
		this.textureWidth = 10f * screenScale;
		this.initX = Screen.width / 19 + 4;
		this.initY = -20;
		// Casting 0.04 to int gives 0, so the icons settle at the top edge.
		this.finalY = (int)num;
		// With width 960: margin is 960/40 + 20 = 44, scoreWidth is 201, so the score rect starts
		// at x 916 and UpdateScore slides it left to 759.
		this.margin = Screen.width / 40 + this.textureWidth;
		this.scoreWidth = 21 * Screen.width / 100;
		this.scoreInitX = Screen.width - this.margin;
		this.scoreFinalX = Screen.width - this.scoreWidth;
		this.rectScore = new Rect(this.scoreInitX, 0f, this.scoreWidth, 90f);
		this.rectBonus = new Rect(this.scoreInitX, 0f, this.scoreWidth, 90f);
		int barWidth = Screen.width / 4;
		int halfBarWidth = barWidth / 2;
		int barHeight = barWidth / 20;
		// With width 960: the bar is 240 by 12, placed at x 640 - 120 - 60 = 460 and y 12 * 4.6 =
		// 55.2.
		this.healthBar = new Rect(2 * Screen.width / 3 - halfBarWidth - halfBarWidth / 2, barHeight * 4.6f, barWidth, barHeight);
	}

	public virtual void UpdateScore()
	{
		if (this.scoreInitX != this.scoreFinalX)
		{
			// Each frame closes a tenth of the remaining gap; the inequality above stops the
			// updates once the float lands on the target.
			this.scoreInitX = Mathf.Lerp(this.scoreInitX, this.scoreFinalX, 0.1f);
			this.rectScore.x = this.scoreInitX;
			// The multiplier label trails the score by a ninth of the screen width, about 106
			// pixels on a 960-pixel screen.
			this.rectBonus.x = this.scoreInitX - Screen.width / 9;
		}
		if (GameManager.currentScore < Simulator.desireScore && this.counter % 1 == 0)
		{
			// Large gaps close by about half per frame and the last 100 points by 10 per frame:
			// from 0 toward 1000 it goes 500, 750, 875, halves once more, then adds 10 at a time
			// until the clamp below stops it exactly at 1000.
			if (Simulator.desireScore - GameManager.currentScore <= 100)
			{
				GameManager.currentScore += 10;
			}
			else
			{
				GameManager.currentScore += (Simulator.desireScore - GameManager.currentScore) / 2;
			}
			if (GameManager.currentScore > Simulator.desireScore)
			{
				GameManager.currentScore = Simulator.desireScore;
			}
		}
		// Shows progress as defeated over limit, for example "3/20".
		this.lefts.text = Simulator.SUBMARINES_DEFEATED + "/" + Simulator.SUBMARINES_LEVEL_LIMIT;
	}

	public virtual void UpdateInterfaceIcons()
	{
		// The int cast truncates toward zero, so from -20 the value goes -18, -16 and so on, and
		// -1 lerps to -0.9 and becomes 0, reaching finalY exactly.
		this.initY = (int)Mathf.Lerp(this.initY, this.finalY, 0.1f);
	}

	public virtual void Update()
	{
		if (Simulator.state == Simulator.STATE_PLAYING)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				this.Pause();
			}
			if (this.counter++ > 10000)
			{
				this.counter = 0;
			}
			this.UpdateScore();
			this.UpdateInterfaceIcons();
		}
	}

	public virtual void Pause()
	{
		Simulator.state = Simulator.STATE_PAUSED;
		// Time is frozen half a second after pausing; TimeScaleZero checks the state again, so a
		// resume within that half second leaves time running.
		this.Invoke("TimeScaleZero", 0.5f);
	}

	public virtual void TimeScaleZero()
	{
		if (Simulator.state == Simulator.STATE_PAUSED)
			Time.timeScale = 0f;
	}

	public virtual void SetLifes(string _lifes)
	{
		this.numOfLifes = _lifes;
	}

	public virtual void SetCounter(string _counter)
	{
		this.numOfCounters = _counter;
	}

	public virtual void SetNuclear(string _nuclear)
	{
		this.numOfNuclears = _nuclear;
	}

	public virtual void SendChanges()
	{
		// Called from OnGUI on every pass, so it overwrites whatever the Set methods stored with
		// the current GameManager counts.
		this.numOfLifes = this.GetStringCustomized(GameManager.currentLifes);
		this.numOfCounters = this.GetStringCustomized(GameManager.currentCounters);
		this.numOfNuclears = this.GetStringCustomized(GameManager.currentNuclears);
	}

	public virtual string GetStringCustomized(int num)
	{
		// Pads single digits to two characters: 7 becomes "07", 12 stays "12".
		return (num < 10) ? "0" + num : num.ToString();
	}

	public virtual void Post()
	{
		Application.OpenURL(GameManager.GenerateScoreString());
	}

	public virtual void WindowPost(int windowID)
	{
		GUI.skin = this.interfaceWindowPopup;
		this.SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
		GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_POST), new GUILayoutOption[0]);
		if (GUI.Button(WindowManager.rectButtonYesBig, TextLibrary.GetString(TextLibrary.TEXT_YES)))
		{
			// Yes records the ranked score and opens the post URL; both answers move to the retry
			// dialog and restart time.
			GameManager.SetRankedScore();
			this.Post();
			Simulator.state = Simulator.STATE_RETRY;
			Time.timeScale = 1f;
		}
		if (GUI.Button(WindowManager.rectButtonNoBig, TextLibrary.GetString(TextLibrary.TEXT_NO)))
		{
			Simulator.state = Simulator.STATE_RETRY;
			Time.timeScale = 1f;
		}
	}

	public virtual void WindowSave(int windowID)
	{
		GUI.skin = this.interfaceWindowPopup;
		this.SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
		GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_SAVE), new GUILayoutOption[0]);
		if (GUI.Button(WindowManager.rectButtonYes, TextLibrary.GetString(TextLibrary.TEXT_YES)))
		{
			// Yes saves before finishing the level; both answers then restart time, return to
			// playing and request an interstitial ad.
			GameManager.SaveProgress();
			this.simulator.RequestFinishLevel();
			Time.timeScale = 1f;
			Simulator.state = Simulator.STATE_PLAYING;
			AdmobLauncherInterstitial.RequestIntesticial();
		}
		if (GUI.Button(WindowManager.rectButtonNo, TextLibrary.GetString(TextLibrary.TEXT_NO)))
		{
			this.simulator.RequestFinishLevel();
			Time.timeScale = 1f;
			Simulator.state = Simulator.STATE_PLAYING;
			AdmobLauncherInterstitial.RequestIntesticial();
		}
	}

	public virtual void WindowBackToMenu(int windowID)
	{
		GUI.skin = this.interfaceWindowPopup;
		this.SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
		GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_BACK_MENU), new GUILayoutOption[0]);
		if (GUI.Button(WindowManager.rectButtonYes, TextLibrary.GetString(TextLibrary.TEXT_YES)))
		{
			Simulator.state = Simulator.STATE_BACK_TO_MENU;
			Time.timeScale = 1f;
		}
		if (GUI.Button(WindowManager.rectButtonNo, TextLibrary.GetString(TextLibrary.TEXT_NO)))
		{
			Simulator.state = Simulator.STATE_PLAYING;
			Time.timeScale = 1f;
		}
	}

	public virtual void WindowRetry(int windowID)
	{
		GUI.skin = this.interfaceWindowPopup;
		this.SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
		GUILayout.Label(TextLibrary.GetString(TextLibrary.TEXT_RETRY), new GUILayoutOption[0]);
		if (GUI.Button(WindowManager.rectButtonYes, TextLibrary.GetString(TextLibrary.TEXT_YES)))
		{
			// Restores the score, lives, counters and nuclears snapshot the simulator took at the
			// start of this level, then reloads the level scene.
			GameManager.currentScore = this.simulator.initialScoreThisLevel;
			GameManager.currentLifes = this.simulator.initialLifesThisLevel;
			GameManager.currentCounters = this.simulator.initialCountersThisLevel;
			GameManager.currentNuclears = this.simulator.initialNuclearsThisLevel;
			Application.LoadLevel(GameManager.LOAD_LEVELS);
			Time.timeScale = 1f;
		}
		if (GUI.Button(WindowManager.rectButtonNo, TextLibrary.GetString(TextLibrary.TEXT_NO)))
		{
			Simulator.state = Simulator.STATE_BACK_TO_MENU;
			Time.timeScale = 1f;
		}
	}

	public virtual void WindowBossInfo(int windowID)
	{
		GUI.skin = this.interfaceBossInfo;
		this.SetSkinFont(GUI.skin, FontsManager.FONT_SMALL);
		// Boss level 1 maps to index 0; a boss level of 0 or above the loaded count throws here.
		object obj = this.bossTextures[this.simulator.bossLevel - 1];
		if (!(obj is Texture))
		{
			obj = RuntimeServices.Coerce(obj, typeof(Texture));
		}
		this.captainTexture = (Texture)obj;
		GUI.DrawTexture(WindowManager.rectScreen, this.captainTexture, ScaleMode.StretchToFill);
		GUI.Label(WindowManager.rectTextOnImageAndText, TextLibrary.GetString(TextLibrary.TEXT_FIRST_BOSS_ID + this.simulator.bossLevel));
		// Set on every GUI pass while the window is shown, so time stays frozen until the close
		// button sets it back to 1.
		Time.timeScale = 0f;
		if (GUI.Button(WindowManager.rectButtonClose, WindowManager.closeTexture))
		{
			Time.timeScale = 1f;
			Simulator.state = Simulator.STATE_PLAYING;
		}
	}

	public virtual void OnGUI()
	{
		// The HUD is drawn in every state except these four, so the pause, save, retry and post
		// dialogs below draw on top of it.
		if (Simulator.state != Simulator.STATE_OPENING && Simulator.state != Simulator.STATE_BOSS_INFO && Simulator.state != Simulator.STATE_NEXT_LEVEL && Simulator.state != Simulator.STATE_BACK_TO_MENU)
		{
			this.SetFont(FontsManager.FONT_SMALL);
			this.SendChanges();
			this.lifes.text = this.numOfLifes.ToString();
			this.missiles.text = this.numOfNuclears.ToString();
			this.scores.text = CustomTools.GetScoreDigit(GameManager.currentScore);
			if (this.simulator.isBossLevel && !this.simulator.isMiniBossLevel)
			{
				// Worked example: width 240 and bossHealth 0.25 give lostWidth 180, so the scale
				// texture covers the left 60 pixels over the bar background.
				float lostWidth = this.healthBar.width * (1f - GraphicsInterface.bossHealth);
				Rect position = new Rect(this.healthBar.x, this.healthBar.y, this.healthBar.width - lostWidth, this.healthBar.height);
				GUI.DrawTexture(this.healthBar, this.firebarBottom);
				GUI.DrawTexture(position, this.firebarScale);
			}
			// The multiplier is only drawn once it exceeds x1.
			if (Simulator.SCORE_BONUS > 1)
			{
				GUI.Label(this.rectBonus, "x" + Simulator.SCORE_BONUS, style);
			}
			if (Simulator.state == Simulator.STATE_PAUSED)
			{
				GUI.skin = this.interfaceWindowPopup;
				GUI.DrawTexture(WindowManager.rectScreen, this.blackAlpha, ScaleMode.StretchToFill);
				GUILayout.Window(0, WindowManager.rectPopupWindow, new GUI.WindowFunction(WindowBackToMenu), string.Empty, new GUILayoutOption[0]);
			}
			else
			{
				if (GraphicsInterface.showPerfect)
				{
					this.SetFont(FontsManager.FONT_BIG);
					GUI.Label(WindowManager.rectPopupWindow, TextLibrary.GetString(TextLibrary.TEXT_PERFECT), style);
					this.SetFont(FontsManager.FONT_SMALL);
					// The second line starts 58 percent of the way down the popup rect.
					GUI.Label(new Rect(WindowManager.rectPopupWindow.x, WindowManager.rectPopupWindow.y + 58f * WindowManager.rectPopupWindow.height / 100f, WindowManager.rectPopupWindow.width, WindowManager.rectPopupWindow.height), TextLibrary.GetString(TextLibrary.TEXT_DOUBLE), style);
				}
				else
				{
					if (GraphicsInterface.showGameOver)
					{
						this.SetFont(FontsManager.FONT_BIG);
						GUI.DrawTexture(WindowManager.rectScreen, this.blackAlpha, ScaleMode.StretchToFill);
						GUI.Label(WindowManager.rectPopupWindow, TextLibrary.GetString(TextLibrary.TEXT_GAME_OVER), style);
					}
				}
			}
		}
		if (Simulator.state == Simulator.STATE_OPENING)
		{
			if (this.simulator.isBossLevel)
			{
				GUI.DrawTexture(WindowManager.rectScreen, this.blackAlpha, ScaleMode.StretchToFill);
			}
		}
		else
		{
			if (Simulator.state == Simulator.STATE_BOSS_INFO)
			{
				// The sprite and text are refreshed on every pass, but the fade sequence is
				// started only once per visit.
				object obj = this.bossTextures[this.simulator.bossLevel - 1];
				if (!(obj is Sprite))
				{
					obj = RuntimeServices.Coerce(obj, typeof(Sprite));
				}
				this.infoImage.sprite = (Sprite)obj;
				this.infoBoss.text = TextLibrary.GetString(TextLibrary.TEXT_FIRST_BOSS_ID + this.simulator.bossLevel);
				if (!this.showingFade)
				{
					this.showingFade = true;
					this.isFirstFade = true;
					this.panelBossInfo.SetActive(false);
					this.canvasInfoBoss.SetActive(true);
					this.fade.gameObject.SetActive(true);
					// Opening sequence: FadeOn, then FadeOnFinished shows the panel and calls
					// FadeOff, then FadeOffFinished hides the fade object and clears isFirstFade.
					this.fade.SetColorOff();
					this.fade.FadeOn();
				}
			}
			else
			{
				if (Simulator.state == Simulator.STATE_SAVE_PROGRESS)
				{
					GUI.skin = this.interfaceWindowPopup;
					GUI.DrawTexture(WindowManager.rectScreen, this.blackAlpha, ScaleMode.StretchToFill);
					GUILayout.Window(0, WindowManager.rectPopupWindow, new GUI.WindowFunction(WindowSave), string.Empty, new GUILayoutOption[0]);
				}
				else
				{
					if (Simulator.state == Simulator.STATE_RETRY)
					{
						GUI.skin = this.interfaceWindowPopup;
						GUI.DrawTexture(WindowManager.rectScreen, this.blackAlpha, ScaleMode.StretchToFill);
						GUILayout.Window(0, WindowManager.rectPopupWindow, new GUI.WindowFunction(WindowRetry), string.Empty, new GUILayoutOption[0]);
					}
					else
					{
						if (Simulator.state == Simulator.STATE_POST)
						{
							GUI.skin = this.interfaceWindowPopup;
							GUI.DrawTexture(WindowManager.rectScreen, this.blackAlpha, ScaleMode.StretchToFill);
							GUILayout.Window(0, WindowManager.rectPopupWindowBig, new GUI.WindowFunction(WindowPost), string.Empty, new GUILayoutOption[0]);
						}
					}
				}
			}
		}
	}

	public virtual void SetFont(int fontId)
	{
		// Changes the shared style, so every later label drawn with it in this pass uses the new
		// font.
		this.style.font = FontsManager.fonts[fontId];
	}

	public virtual void SetSkinFont(GUISkin skin, int fontId)
	{
		// The callers pass GUI.skin, so the font change stays on that skin for later passes.
		skin.label.font = FontsManager.fonts[fontId];
		skin.window.font = FontsManager.fonts[fontId];
		skin.button.font = FontsManager.fonts[fontId];
	}

	public virtual void ClickToCloseInfoBoss()
	{
		// Starts the closing pair: with isFirstFade already false, FadeOnFinished hides the panel
		// and fades off, and FadeOffFinished then calls CloseInfoBoss.
		this.fade.gameObject.SetActive(true);
		this.fade.FadeOn();
	}

	public virtual void CloseInfoBoss()
	{
		this.canvasInfoBoss.SetActive(false);
		Time.timeScale = 1f;
		// Resets showingFade last so the next boss-info state starts a fresh fade sequence.
		Simulator.state = Simulator.STATE_PLAYING;
		this.showingFade = false;
	}

	public virtual void FadeOffFinished()
	{
		if (this.isFirstFade)
		{
			this.fade.gameObject.SetActive(false);
			this.isFirstFade = false;
		}
		else
		{
			this.CloseInfoBoss();
		}
	}

	public virtual void FadeOnFinished()
	{
		if (this.isFirstFade)
		{
			this.panelBossInfo.SetActive(true);
			this.fade.FadeOff();
		}
		else
		{
			this.panelBossInfo.SetActive(false);
			this.fade.FadeOff();
		}
	}

	public virtual void Main()
	{
	}
}
