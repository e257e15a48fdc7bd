/*
 * Runs one level of a submarine game. Awake resets the shared static counters using GameManager's
 * current level, then timed Invoke calls spawn enemy squadrons and, on boss levels, a boss. Update
 * drives a state machine kept in the static state field: it fades in, shows the GUI while playing,
 * and checks each frame whether every spawned enemy has been defeated. When the level is cleared,
 * delayed Invokes move to a save-progress or next-level state, and the next-level state fades out
 * before calling GameManager.NextLevel.
 */
using UnityEngine;

[System.Serializable]
public class Simulator : MonoBehaviour {

	/// <summary>
	/// Values for the static state field. Update handles OPENING, BOSS_INFO, PLAYING, NEXT_LEVEL
	/// and BACK_TO_MENU; SaveProgress, Post and Retry assign three of the others.
	/// </summary>
	static public int STATE_OPENING = 0;
	static public int STATE_PLAYING = 1;
	static public int STATE_LEVEL_COMPLETED = 2;
	static public int STATE_NEXT_LEVEL = 3;
	static public int STATE_BACK_TO_MENU = 4;
	static public int STATE_GAME_COMPLETED = 5;
	static public int STATE_PAUSED = 6;
	static public int STATE_BOSS_INFO = 7;
	static public int STATE_SAVE_PROGRESS = 8;
	static public int STATE_POST = 9;
	static public int STATE_RETRY = 10;
	static public int STATE_HELP = 100;
	
	static public int SCORE_SUBMARINE = 10;
	static public int SCORE_BOSS = 34;
	
	static public int LAYER_SUBMARINE = 256;
	static public int LAYER_SHIP = 512;

	static public int SIDE_LEFT = 0;
	static public int SIDE_RIGHT = 1;

	static public int WAY_0 = 0;
	static public int WAY_1 = 1;
	static public int WAY_2 = 2;
	
	/// <summary>
	/// Doubled to 100 in Awake, so boss numbering repeats every hundred levels.
	/// </summary>
	static public int LEVELS_PER_ROUND = 50;
	static public int SUBMARINES_LEVEL_LIMIT;
	/// <summary>
	/// Checked before a squadron is added, so the active count can pass this limit by one
	/// squadron's size.
	/// </summary>
	static public int SUBMARINES_AT_ONCE_LIMIT = 4;
	/// <summary>
	/// Counts individual planes, not squadrons; CheckFinalLevel compares the defeated count against
	/// the generated count and the level limit.
	/// </summary>
	static public int SUBMARINES_ACTIVES;
	static public int SUBMARINES_GENERATED;
	static public int SUBMARINES_DEFEATED;
	static public int BOSS_DEFEATED;
	static public int SCORE_BONUS;
	static public bool IS_PERFECT;
	static public bool SHIP_ALIVE;
	/// <summary>
	/// Spawn x positions, just outside the BOUND_ box that OnDrawGizmos marks in the editor.
	/// </summary>
	static public float CREATION_RIGHT = 22;
	static public float CREATION_LEFT = -20;
	static public float BOUND_RIGHT = 15;
	static public float BOUND_LEFT = -15;
	static public float BOUND_TOP = 15;
	static public float BOUND_BOTTOM = 5;
	static public int NUCLEAR_DESTROYED;
	static public int COUNTER_EFFECTIVE;
	/// <summary>
	/// Pulse pair read in Update: the first PLAYING frame clears bigBombFirst, the next clears
	/// bigBomb, so bigBomb stays true for at least two frames.
	/// </summary>
	static public bool bigBomb;
	static public bool bigBombFirst;
	/// <summary>
	/// Set to the score at level start; the end-of-level steps in CheckFinalLevel wait until it
	/// equals GameManager.currentScore.
	/// </summary>
	static public int desireScore;
	/// <summary>
	/// Static, so its value survives scene reloads, and Awake does not assign it; the default 0 is
	/// STATE_OPENING.
	/// </summary>
	static public int state;
	
	
	
	public GUITextureControl fade;
	public GUITextControl loading;
	public GUITextControl levelInfo;
	
	public GameObject submarine_0;
	public GameObject submarine_1;
	public GameObject submarine_2;
	public GameObject submarine_3;
	public GameObject submarine_4;
	public GameObject submarine_bonus;
	
	public GameObject boss_1;
	public GameObject boss_2;
	public GameObject boss_3;
	public GameObject boss_4;
	public GameObject boss_5;
	public GameObject boss_6;
	public GameObject boss_7;
	public GameObject boss_8;
	public GameObject boss_9;
	public GameObject boss_10;
	
	[System.NonSerialized]
	public int bossLevel;
	public bool isBossLevel;
	
	/// <summary>
	/// Snapshot of GameManager values taken in Awake; CheckAchievement compares current lives
	/// against initialLifesThisLevel.
	/// </summary>
	public int initialScoreThisLevel;
	public int initialLifesThisLevel;
	public int initialCountersThisLevel;
	public int initialNuclearsThisLevel;
	
	public GameObject canvasGUI;

	private float sideLeft;
	private float sideRight;
	private float way_0_Y;
	private float way_1_Y;
	private float way_2_Y;
	private float rate;
	public bool isMiniBossLevel;
	private bool nextLevelRequest;
	private bool scoreDuplication;
	private bool requestFinishLevel;
	private bool showedPerfect;
	private bool playedLevelCompleted;
	private bool allowCheckAchievement;
	private int auxScore;
	private bool isAdmobActive;
	private bool isShowingBanner;

	public virtual void Awake () {
		// These initializers run before any GameManager value is read below.
		GameManager.Initialize();
		TextLibrary.Initialize();
		WindowManager.Initialize();
		/* 
		 *  ==================================
		 * 	LOCAL VARIABLES
		 *  ==================================
		*/
		initialScoreThisLevel = GameManager.currentScore;
		initialLifesThisLevel = GameManager.currentLifes;
		initialCountersThisLevel = GameManager.currentCounters;
		initialNuclearsThisLevel = GameManager.currentNuclears;
		
		scoreDuplication = false;
		
		requestFinishLevel = false;
		showedPerfect = false;
		SHIP_ALIVE = true;
		playedLevelCompleted = false;
		SCORE_BONUS = 0;
		IS_PERFECT = true;
		// Quota grows with the level, e.g. level 7 gives 7*4 = 28 planes.
		SUBMARINES_LEVEL_LIMIT = GameManager.currentLevel * 4;
		SUBMARINES_GENERATED = 0;
		SUBMARINES_ACTIVES = 0;
		SUBMARINES_DEFEATED = 0;
		// Every tenth level is a boss level. bossLevel is derived from the level modulo 100, e.g.
		// level 130 passes 30.
		isBossLevel = ((GameManager.currentLevel % 10) == 0)? true : false;
		bossLevel = CustomTools.GetFirstDecimalDigit(GameManager.currentLevel % (LEVELS_PER_ROUND*2));
		isMiniBossLevel = (bossLevel==4 && isBossLevel) ? true : false;
		if(isBossLevel && !isMiniBossLevel){
			// A zero result on a boss level past level 1 is remapped to boss 5.
			if(bossLevel == 0 && GameManager.currentLevel>1){
				bossLevel = 5;
			}
		}else if(isMiniBossLevel){
			// Mini-boss levels use a smaller quota, e.g. level 40 gives (int)(40*1.5) = 60 instead
			// of 160.
			SUBMARINES_LEVEL_LIMIT = (int) (GameManager.currentLevel*1.5f);
		}

		sideLeft = -7;
		sideRight = -sideLeft;

		way_0_Y = 0.0f;
		way_1_Y = -0.5f;
		way_2_Y = -1.0f;
		rate = 4;
		
		desireScore = GameManager.currentScore;

		/*
		 * 	-----------------
		 * 	RESET CONTROLLERS
		 * ------------------
		*/
		fade.SetColorOn();
		
		// Invoke targets are named by string, so renaming GenerateBoss or GenerateSubmarine
		// silently stops these calls.
		if(isBossLevel && !isMiniBossLevel) Invoke("GenerateBoss",2);
		nextLevelRequest = false;

		/*
		 * 	-----------------
		 *  Hide all graphics
		 * 	-----------------
		 */
		loading.Initialize();
		loading.Invisible();

		levelInfo.Invisible();

		/*
		 * 	----------------------------
		 * 	INVOKE GAME INIT ROUTINES ()
		 * 	----------------------------
		 */
		Invoke("GenerateSubmarine",1.5f);
		InvokeRepeating("GenerateSubmarine",rate,rate);
		// Reachability is sampled once here, so achievement checks run for the whole level only if
		// a network was available at load.
		allowCheckAchievement = (Application.internetReachability != NetworkReachability.NotReachable) ? true : false;
		if(allowCheckAchievement) InvokeRepeating("CheckAchievement",5,3);
		
		
		NUCLEAR_DESTROYED = 0;
		COUNTER_EFFECTIVE = 0;
		
		/* 
		 * 	GUI
		 */
		
		canvasGUI.SetActive(false);
		
		/* 
		 *  ADMOB
		 */
		isAdmobActive = false;
		isShowingBanner = false;
	}
	
	public virtual void Start () {
		if(isBossLevel) MusicManager.Play(0);
	}

	public virtual void OnDrawGizmos () {
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(new Vector3(BOUND_LEFT,BOUND_TOP,0),1.0f);
		Gizmos.DrawSphere(new Vector3(BOUND_RIGHT,BOUND_BOTTOM,0),1.0f);
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(new Vector3(CREATION_LEFT,BOUND_TOP-5,0),1.0f);
		Gizmos.DrawSphere(new Vector3(CREATION_RIGHT,BOUND_BOTTOM+5,0),1.0f);
	}
	
	/// <summary>
	/// Each frame advances the state machine. The second if-chain runs after the first in the same
	/// frame, so NEXT_LEVEL and BACK_TO_MENU are handled even when they are entered from outside.
	/// </summary>
	public virtual void Update () {
		/*
		 * 	============================
		 *  START ROUTINES
		 * 	============================
		 */
		if(state == STATE_OPENING){
			if(canvasGUI.activeSelf) canvasGUI.SetActive(false);

			canvasGUI.SetActive(false);
			
				/*
				 * 	Fade in from black
				 */
				if(!isBossLevel){
					if(!fade.IsFadeOffCompleted()){
						fade.FadeOff();
					}else{
						state = STATE_PLAYING;
						fade.gameObject.active = false;
					}//end-if
				}else{
					if(!fade.IsFadeOffCompleted()){
						fade.FadeOff();
					}else{
						state = STATE_BOSS_INFO;
						fade.gameObject.active = false;
					}//end-if
				}//end-if
		}else if(state == STATE_BOSS_INFO){
			if(canvasGUI.activeSelf) canvasGUI.SetActive(false);

			if(!fade.IsFadeOffCompleted()){
				fade.FadeOff();
			}//end-if
		
		/*
		 * 	============================
		 *  PLAYING ROUTINES
		 * 	============================
		 */
		}else if(state == STATE_PLAYING){
			if(!canvasGUI.activeSelf) canvasGUI.SetActive(true);

			if(bigBomb && bigBombFirst) {
				bigBombFirst = false;
			}else if(bigBomb){
				bigBomb = false;
			}//end-if
			
			// Completion is only checked while PLAYING, so enemies defeated in other states are
			// counted but cannot end the level until play resumes.
			CheckFinalLevel();
			
		/*
		 * 	============================
		 *  OTHER ROUTINES
		 * 	============================
		 */
		}//end-if STATE
		
		if(state == STATE_NEXT_LEVEL){
			if(canvasGUI.activeSelf) canvasGUI.SetActive(false);
			
			GraphicsInterface.showPerfect = false;
			
			fade.gameObject.active = true;
			fade.FadeOn();
			
			// nextLevelRequest keeps the one-second NextLevel Invoke from being scheduled again on
			// later frames while the screen stays black.
			if(fade.IsFadeOnCompleted() && !nextLevelRequest){
				Invoke("NextLevel",1);
				nextLevelRequest = true;
				loading.Visible();
				// Shows the upcoming number, e.g. "Level 8" while finishing level 7.
				levelInfo.SetText(TextLibrary.GetString(TextLibrary.TEXT_LEVEL)+" "+(GameManager.currentLevel+1));
				levelInfo.Visible();
			}//end-if
		}else if(state == STATE_BACK_TO_MENU){
			if(canvasGUI.activeSelf) canvasGUI.SetActive(false);
			
			fade.FadeOn();
			if(fade.IsFadeOnCompleted()) GameManager.BackToMenu();
		}//end-if

		// auxScore keeps the highest score seen this level; it is never lowered.
		if(auxScore < GameManager.currentScore){
			auxScore = GameManager.currentScore;
		}
	}

	public virtual void GenerateSubmarine () {
		// Both the on-screen cap and the level quota must allow another squadron, otherwise this
		// tick spawns nothing.
		if(SUBMARINES_ACTIVES < SUBMARINES_AT_ONCE_LIMIT && SUBMARINES_GENERATED < SUBMARINES_LEVEL_LIMIT){
			SquadronManager script = null;
			// Integer Random.Range excludes the upper bound, so type is 0 to 5; type 5 spawns the
			// bonus squadron.
			var type = Random.Range(0,6);
			GameObject genSuba = null;
			// Mini-boss levels always spawn the boss_4 prefab as a regular squadron, counted by
			// its planes like the others.
			if(isMiniBossLevel) type = 10;
			switch(type) {
				case 0:
					genSuba = Instantiate(submarine_0, new Vector3(GetSubmarineX(submarine_0),GetSubmarineY(),0), Quaternion.identity);
					script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
					SUBMARINES_ACTIVES += script.planes.Length;
					SUBMARINES_GENERATED += script.planes.Length;
				break;
				case 1:
					genSuba = Instantiate(submarine_1, new Vector3(GetSubmarineX(submarine_0),GetSubmarineY(),0), Quaternion.identity);
					script = (SquadronManager)genSuba.GetComponent(typeof(SquadronManager));
					SUBMARINES_ACTIVES += script.planes.Length;
					SUBMARINES_GENERATED += script.planes.Length;
				break;
				case 2:
					genSuba = Instantiate(submarine_2, new Vector3(GetSubmarineX(submarine_1),GetSubmarineY(),0), Quaternion.identity);
					script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
					SUBMARINES_ACTIVES += script.planes.Length;
					SUBMARINES_GENERATED += script.planes.Length;
					break;
				case 3:
					genSuba = Instantiate(submarine_3, new Vector3(GetSubmarineX(submarine_4),GetSubmarineY(),0), Quaternion.identity);
					script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
					SUBMARINES_ACTIVES += script.planes.Length;
					SUBMARINES_GENERATED += script.planes.Length;
					break;
				case 4:
					genSuba = Instantiate(submarine_4, new Vector3(GetSubmarineX(submarine_2),GetSubmarineY(),0), Quaternion.identity);
					script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
					SUBMARINES_ACTIVES += script.planes.Length;
					SUBMARINES_GENERATED += script.planes.Length;
					break;
				case 5:
				case 6:
					genSuba = Instantiate(submarine_bonus, new Vector3(GetSubmarineX(submarine_1),GetSubmarineY(),0), Quaternion.identity);
					script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
					SUBMARINES_ACTIVES += script.planes.Length;
					SUBMARINES_GENERATED += script.planes.Length;
					break;
				case 10:
					genSuba = Instantiate(boss_4, new Vector3(GetSubmarineX(boss_4),GetSubmarineY(),0), Quaternion.identity);
					script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
					SUBMARINES_ACTIVES += script.planes.Length;
					SUBMARINES_GENERATED += script.planes.Length;
					break;
			}//end-switch
			
			// Squadrons spawned at CREATION_LEFT (-20) fall below CREATION_RIGHT (22) and head
			// right; those spawned at 22 head left.
			script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
			if(script){
				if(script.transform.position.x < CREATION_RIGHT){
					script.SquadronDirection(GameManager.DIRECTION_RIGHT);
					script.SetLeader(GameManager.DIRECTION_RIGHT);
				}else{
					script.SquadronDirection(GameManager.DIRECTION_LEFT);
					script.SetLeader(GameManager.DIRECTION_LEFT);
				}
			}
		}//end-if
	}//function-GenerateSubmarine
	
	/// <summary>
	/// Spawns the single boss chosen in Awake and raises the level limit by one together with the
	/// counts. This keeps the normal plane quota intact while the boss must also be defeated.
	/// </summary>
	public virtual void GenerateBoss () {

		SquadronManager script = null;
		GameObject genSuba = null;
		switch(bossLevel) {
			case 1:
				genSuba = Instantiate(boss_1, new Vector3(GetSubmarineX(boss_1),way_0_Y,0), Quaternion.identity);		
				script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
				SUBMARINES_ACTIVES ++;
				SUBMARINES_GENERATED ++;
				SUBMARINES_LEVEL_LIMIT ++;
				break;
			case 2:
				genSuba = Instantiate(boss_2, new Vector3(GetSubmarineX(boss_2),way_0_Y,0), Quaternion.identity);
				script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
				SUBMARINES_ACTIVES ++;
				SUBMARINES_GENERATED ++;
				SUBMARINES_LEVEL_LIMIT ++;
				break;
			case 3:
				genSuba = Instantiate(boss_3, new Vector3(GetSubmarineX(boss_3),way_0_Y,0), Quaternion.identity);		
				script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
				SUBMARINES_ACTIVES ++;
				SUBMARINES_GENERATED ++;
				SUBMARINES_LEVEL_LIMIT ++;
				break;
			case 4:
				genSuba = Instantiate(boss_4, new Vector3(GetSubmarineX(boss_4),way_0_Y,0), Quaternion.identity);		
				script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
				SUBMARINES_ACTIVES ++;
				SUBMARINES_GENERATED ++;
				SUBMARINES_LEVEL_LIMIT ++;
				break;
			case 5:
				genSuba = Instantiate(boss_5, new Vector3(GetSubmarineX(boss_5),way_0_Y,0), Quaternion.identity);
				script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
				SUBMARINES_ACTIVES ++;
				SUBMARINES_GENERATED ++;
				SUBMARINES_LEVEL_LIMIT ++;
				break;	
			case 6:
				// Bosses 6 to 10 start at way_2_Y (-1), while bosses 1 to 5 start at way_0_Y (0).
				genSuba = Instantiate(boss_6, new Vector3(GetSubmarineX(boss_6),way_2_Y,0), Quaternion.identity);
				SUBMARINES_ACTIVES ++;
				SUBMARINES_GENERATED ++;
				SUBMARINES_LEVEL_LIMIT ++;
				break;
			case 7:
				genSuba = Instantiate(boss_7, new Vector3(GetSubmarineX(boss_7),way_2_Y,0), Quaternion.identity);
				SUBMARINES_ACTIVES ++;
				SUBMARINES_GENERATED ++;
				SUBMARINES_LEVEL_LIMIT ++;
				break;
			case 8:
				genSuba = Instantiate(boss_8, new Vector3(GetSubmarineX(boss_8),way_2_Y,0), Quaternion.identity);
				SUBMARINES_ACTIVES ++;
				SUBMARINES_GENERATED ++;
				SUBMARINES_LEVEL_LIMIT ++;
				break;
			case 9:
				genSuba = Instantiate(boss_9, new Vector3(GetSubmarineX(boss_9),way_2_Y,0), Quaternion.identity);
				SUBMARINES_ACTIVES ++;
				SUBMARINES_GENERATED ++;
				SUBMARINES_LEVEL_LIMIT ++;
				break;
			case 10:
				genSuba = Instantiate(boss_10, new Vector3(GetSubmarineX(boss_10),way_2_Y,0), Quaternion.identity);
				SUBMARINES_ACTIVES ++;
				SUBMARINES_GENERATED ++;
				SUBMARINES_LEVEL_LIMIT ++;
				break;
		}//end-switch

		script = (SquadronManager) genSuba.GetComponent(typeof(SquadronManager));
		if(script){
			if(script.transform.position.x < CREATION_RIGHT){
				script.SquadronDirection(GameManager.DIRECTION_RIGHT);
				script.SetLeader(GameManager.DIRECTION_RIGHT);
			}else{
				script.SquadronDirection(GameManager.DIRECTION_LEFT);
				script.SetLeader(GameManager.DIRECTION_LEFT);
			}
		}

	}
	
	/// <summary>
	/// Picks either spawn side with equal odds; SIDE_RIGHT+1 is needed because the integer upper
	/// bound is exclusive.
	/// </summary>
	public virtual float GetSubmarineX (GameObject objectRef) {
		var side = Random.Range(SIDE_LEFT,SIDE_RIGHT+1);
		return (side == SIDE_LEFT)? CREATION_LEFT : CREATION_RIGHT;
	}
	
	public virtual float GetSubmarineY () {
		// Full boss levels limit spawns to the top two lanes, leaving lane 2 to the boss.
		var bosLimit = (isBossLevel && !isMiniBossLevel)? 2 : 3;
		var way = Random.Range(0,bosLimit);
		var height = 0.0f;
		if (way == WAY_0) {
			// Float Random.Range accepts a reversed range, so lane 0 yields a height between 0 and
			// -0.5.
			height = Random.Range(way_0_Y,way_1_Y);
		} else if (way == WAY_1) {
			height = Random.Range(way_1_Y,way_2_Y);
		} else {
			// Lane 2 spans -1 up to 1, overlapping the higher lanes.
			height = Random.Range(way_2_Y,way_2_Y+2);
		}//end-if
		return height;
	}

	/// <summary>
	/// The two-second delay lets the level-completed sound play before the state changes.
	/// </summary>
	public virtual void RequestSaveProgress () => Invoke("SaveProgress",2);
	
	/// <summary>
	/// FinishLevel runs four seconds later and switches to NEXT_LEVEL, which starts the fade-out in
	/// Update.
	/// </summary>
	public virtual void RequestFinishLevel () {
		requestFinishLevel = true;
		Invoke("FinishLevel",4);
	}

	public virtual void FinishLevel () {
		GraphicsInterface.showPerfect = false;
		requestFinishLevel = true;
		state = STATE_NEXT_LEVEL;
	}

	public virtual void SaveProgress () {
		GraphicsInterface.showPerfect = false;
		state = STATE_SAVE_PROGRESS;
	}

	public virtual void CheckFinalLevel () {
		// A level counts as cleared only when defeats reach both the quota and the number actually
		// spawned, e.g. limit 28 with 30 spawned needs 30 defeats.
		if(SUBMARINES_DEFEATED >= SUBMARINES_LEVEL_LIMIT && SUBMARINES_DEFEATED >= SUBMARINES_GENERATED){
			
			
			if(state == STATE_PLAYING && !showedPerfect){
				GraphicsInterface.showPerfect = false;
				showedPerfect = true;
			}
			
			// Further steps wait until the score matches desireScore.
			if(desireScore==GameManager.currentScore){
				
				// Guard so the completion sound plays once, although this method runs every
				// PLAYING frame.
				if(!playedLevelCompleted){
					MusicManager.PlayOnce(SoundsLibrary.LEVEL_COMPLETED);
					playedLevelCompleted = true;
				}
				
				if(!isBossLevel){
					// Every fifth regular level saves progress instead of advancing, e.g. level 15
					// saves and level 16 finishes.
					if(GameManager.currentLevel % 5 == 0){
						if(!requestFinishLevel) RequestSaveProgress();
					}else{
						RequestFinishLevel();
					}
				}else {
					if(!requestFinishLevel)RequestSaveProgress();
				}
			}//end-if desireScore
		}
	}
	
	/// <summary>
	/// Marks the ship dead, shows game over, and moves to STATE_RETRY after four seconds through
	/// Retry.
	/// </summary>
	public virtual void ShipDeath () {
		SHIP_ALIVE = false;
		GraphicsInterface.showGameOver = true;
		if(GameManager.currentScore > GameManager.rankedScore)
			Invoke("Retry",4);
		else
			Invoke("Retry",4);
	}
	
	public virtual void Post () {
		GraphicsInterface.showGameOver = false;
		state = STATE_POST;
	}

	public virtual void Retry () {
		GraphicsInterface.showGameOver = false;
		state = STATE_RETRY;
	}

	public virtual void NextLevel () => GameManager.NextLevel();
	
	/// <summary>
	/// Runs every 3 s after a 5 s delay. The else-if chains unlock at most one achievement per
	/// call, storing it in PlayerPrefs as 1.
	/// </summary>
	public virtual void CheckAchievement() {
		var unLocked = false;
		if(state == STATE_NEXT_LEVEL){
			// Rank achievements are only checked during the NEXT_LEVEL fade, at levels 50, 100,
			// 150, 200 and 250.
			if(!Achievement.UNL_LIEUTENANT && GameManager.currentLevel == 50){
				Achievement.UNL_LIEUTENANT = true;
				PlayerPrefs.SetInt("UNL_LIEUTENANT",1);
				unLocked = true;
			}else if(!Achievement.UNL_COMMANDER && GameManager.currentLevel == 100){
				Achievement.UNL_COMMANDER = true;
				PlayerPrefs.SetInt("UNL_COMMANDER",1);
				unLocked = true;
			}else if(!Achievement.UNL_CAPTAIN && GameManager.currentLevel == 150){
				Achievement.UNL_CAPTAIN = true;
				PlayerPrefs.SetInt("UNL_CAPTAIN",1);
				unLocked = true;
			}else if(!Achievement.UNL_V_ALMIRANT && GameManager.currentLevel == 200){
				Achievement.UNL_V_ALMIRANT = true;
				PlayerPrefs.SetInt("UNL_V_ALMIRANT",1);
				unLocked = true;
			}else if(!Achievement.UNL_ALMIRANT && GameManager.currentLevel == 250){
				Achievement.UNL_ALMIRANT = true;
				PlayerPrefs.SetInt("UNL_ALMIRANT",1);
				unLocked = true;
			}
			
		}else if(state == STATE_PLAYING && !GameManager.IS_DEMO){
			// Counts lives gained during this level, e.g. starting with 3 and holding 5 unlocks
			// it.
			if(!Achievement.UNL_GLORIOUS && GameManager.currentLifes - initialLifesThisLevel >= 2){
				Achievement.UNL_GLORIOUS = true;
				PlayerPrefs.SetInt("UNL_GLORIOUS",1);
				unLocked = true;
			}else if(!Achievement.UNL_MR_ACCURACY_1 && SCORE_BONUS >= 10){
				Achievement.UNL_MR_ACCURACY_1 = true;
				PlayerPrefs.SetInt("UNL_MR_ACCURACY_1",1);
				unLocked = true;
			}else if(!Achievement.UNL_MR_ACCURACY_2 && SCORE_BONUS >= 20){
				Achievement.UNL_MR_ACCURACY_2 = true;
				PlayerPrefs.SetInt("UNL_MR_ACCURACY_2",1);
				unLocked = true;
			}else if(!Achievement.UNL_SHIELD && NUCLEAR_DESTROYED >= 3){
				Achievement.UNL_SHIELD = true;
				PlayerPrefs.SetInt("UNL_SHIELD",1);
				unLocked = true;
			}else if(!Achievement.UNL_COUNTER && COUNTER_EFFECTIVE >= 10){
				Achievement.UNL_COUNTER = true;
				PlayerPrefs.SetInt("UNL_COUNTER",1);
				unLocked = true;
			}
		}//end-if
		if(unLocked) EffectManager.PlaySound(SoundsLibrary.ACHIEVEMENT);		
	}//end-function
	
	static public void LaunchBonus () => print("laaaaaaanzo bonus");

	public virtual void Main () {
	}
}//end-class  Simulator
