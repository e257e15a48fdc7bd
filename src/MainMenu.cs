/*
 * Runs the title screen: it initialises the shared managers, starts a fade with SetColorOn and
 * FadeOff, labels the buttons from TextLibrary and shows Continue only when
 * GameManager.allowContinue is set. Start and Continue set up game state through GameManager and
 * fade the screen; the fade-on finished event shows a loading caption and loads the level scene,
 * so the scene change waits for the fade. Escape quits, and the menu music starts on the first
 * Update.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MainMenu : MonoBehaviour
{
	private bool musicPlaying;

	public FadeTexture fade;

	public GameObject btnContinue;

	public Text loadingText;

	public Text startText;

	public Text continueText;

	public Text scoresText;

	public MainMenu()
	{
	}

	public virtual void Start()
	{
		this.fade.fadeOffFinished += new FadeTexture.FadeOffFinished(this.FadeOffFinished);
		this.fade.fadeOnFinished += new FadeTexture.FadeOnFinished(this.FadeOnFinished);
		this.loadingText.gameObject.SetActive(false);
		this.fade.gameObject.SetActive(true);
		GameManager.Initialize();
		TextLibrary.Initialize();
		WindowManager.Initialize();
		this.fade.SetColorOn();
		this.fade.FadeOff();
		if (GameManager.allowContinue)
		{
			this.btnContinue.SetActive(true);
		}
		else
		{
			this.btnContinue.SetActive(false);
		}
		this.startText.text = TextLibrary.GetString(TextLibrary.TEXT_PLAY);
		this.continueText.text = TextLibrary.GetString(TextLibrary.TEXT_CONTINUE);
		this.scoresText.text = TextLibrary.GetString(TextLibrary.TEXT_SCORES);
	}

	public virtual void LaunchNewGame()
	{
		GameManager.NewGame();
	}

	public virtual void LaunchSavedGame()
	{
		GameManager.LoadGame();
	}

	public virtual void LaunchMoreGames()
	{
		Application.OpenURL(GameManager.URL_DIGITAL_STORE);
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		// The flag makes Play run once, on the first frame.
		if (!this.musicPlaying)
		{
			MusicManager.Play(SoundsLibrary.MUSIC_MAIN_MENU);
			this.musicPlaying = true;
		}
	}

	public virtual void FadeOffFinished()
	{
		// Hiding the fade object after it finishes lets clicks reach the menu buttons beneath it.
		this.fade.gameObject.SetActive(false);
	}

	public virtual void FadeOnFinished()
	{
		// Builds a two-line caption such as the level word, a space and the number, then the
		// loading word.
		this.loadingText.text = TextLibrary.GetString(TextLibrary.TEXT_LEVEL) + " " + GameManager.currentLevel + "\n" + TextLibrary.GetString(TextLibrary.TEXT_LOADING);
		this.loadingText.gameObject.SetActive(true);
		Application.LoadLevel(GameManager.LOAD_LEVELS);
	}

	public virtual void ClickOnStart()
	{
		this.fade.gameObject.SetActive(true);
		this.fade.FadeOn();
		this.LaunchNewGame();
	}

	public virtual void ClickOnScores()
	{
	}

	public virtual void ClickOnContinue()
	{
		// Repeats the visibility check, so Continue does nothing when no saved game is allowed.
		if (GameManager.allowContinue)
		{
			this.LaunchSavedGame();
			this.fade.gameObject.SetActive(true);
			this.fade.FadeOn();
		}
	}

	public virtual void Main()
	{
	}
}
