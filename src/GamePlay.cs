/*
 * Runs one level of the game scene. Awake reads the LevelNumber preference to pick the level
 * object, spawn point, countdown and target score. Update then drives the tutorial prompts, the
 * countdown and the health bar, and reads a panel-state string that decides which panel shows. The
 * static Score and Health are shared with pickup and goal scripts, which add to them on trigger.
 * Reaching the target score, or running out of health or time, starts a three-second coroutine
 * that moves the state to the complete or fail panel, where cash, coins and unlock preferences are
 * updated. Button handlers change that state or load another scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class GamePlay : MonoBehaviour {

	/// <summary>
	/// Current panel state, read by the switch in Update every frame. "GamePnl", "LoadingPnl",
	/// "CompletePnl", "FailPnl" and "PausePnl" each select which panel is active, and any other
	/// string leaves the panels as they are.
	/// </summary>
	private string Pnl;
	public GameObject GamePnl;
	public GameObject LoadingPnl;
	public GameObject CompletePnl;
	public GameObject FailPnl;
	public GameObject PausePnl;
	public GameObject RatePnl;

	public GameObject DesPnl;
	/// <summary>
	/// Seconds left in the level. Awake sets it per level, and Update counts it down only after
	/// Desok starts the timer. The tutorial prompts in Update are keyed to its value.
	/// </summary>
	public float  Timer;
	public Text TimerText;
	private Text TimeText;

	public Text TutorialText;
	public Text DiscriptionText;
	public GameObject Player;
	/// <summary>
	/// Spawn transforms, indexed by LevelNumber minus one in Awake.
	/// </summary>
	public GameObject[] PlayerPoints;

	/// <summary>
	/// Static so pickups can add to it directly. Update copies it into sliderH every frame and
	/// treats zero or below as death.
	/// </summary>
	public static float Health;
	public Slider sliderH;
	/// <summary>
	/// Starts true and is cleared after the first call to Death, so Death is called once even
	/// though the game-over check runs every frame.
	/// </summary>
	private bool DeathPlayer;


	/// <summary>
	/// Static score for this level, reset in Awake and raised by goal scripts such as Hospital. The
	/// level completes only when it equals TargetCash exactly.
	/// </summary>
	public static int Score;
	public Text ScoreText;
	/// <summary>
	/// Score needed for completion, chosen per level in Awake. It stays 0 if LevelNumber matches
	/// none of the level blocks.
	/// </summary>
	private int TargetCash = 0;
	private int LevelCash;
	private int failCash;
	private int totalcash;
	public static int Coins;
	public Text CoinsText;
	public Text LevelFailtext;


	public GameObject TutorialButton;
	public Text LevelCashText;
	public Text Levelfailcashtext;


	public GameObject TutorialPnl;
	public GameObject ArrowRun;
	public GameObject ArrowMap;
	public GameObject ArrowKick;
	public GameObject ArrowPunch;
	public GameObject ArrowJump;
	public GameObject ArrowWalk;
	public GameObject ArrowFly;
	public GameObject Hand;

	public GameObject ArrowRope;

	//Levels
	public int TotalEnemy;
	public int Level;
	/// <summary>
	/// Per-level root objects. Awake activates only the one matching LevelNumber.
	/// </summary>
	public GameObject L1 = null;
	public GameObject L2 = null;
	public GameObject L3 = null;
	public GameObject L4 = null;
	public GameObject L5 = null;
	public GameObject L6 = null;
	public GameObject L7 = null;
	public GameObject L8 = null;
	public GameObject L9 = null;
	public GameObject L10 = null;
	public GameObject L11 = null;
	public GameObject L12 = null;
	public GameObject L13 = null;
	public GameObject L14 = null;
	public GameObject L15 = null;
	public GameObject L16 = null;
	public GameObject L17 = null;
	public GameObject L18 = null;
	public GameObject L19 = null;
	public GameObject L20 = null;



	public Text TotalCashText;
	public Text TotalfailText;
	//LevelComplete

	public static bool NextButtonClicked;


	public AudioSource Gamesource;
	public AudioClip Levelcomp;
	public AudioClip LevelFail;

	/// <summary>
	/// One-shot guards. The complete and fail cases in Update run every frame, and these limit the
	/// cash award, the coin award and the sound to the first such frame.
	/// </summary>
	private bool boolCmp;
	private bool boolFail;
	private bool boolTotalCoin;
	public GameObject Run;
	public GameObject Jump, Map, Kick, Punch, Fly, flyDes;
	private MoveBehaviour moveBehaviourScript;

	/// <summary>
	/// False until Desok is called, and set false again while the rate panel is open, so the
	/// countdown is paused in both cases.
	/// </summary>
	private bool timerRunning;
	/// <summary>
	/// Set by Update during the first-level tutorial. Desok reads it to decide whether to open the
	/// tutorial panel.
	/// </summary>
	private bool tutorialLevel;


	private AsyncOperation asyncOperation;
	public Image loadingBar;

	/// <summary>
	/// Resets the per-level statics and flags before the first frame, then configures the scene
	/// from the saved LevelNumber. Each level block places the player at PlayerPoints[LevelNumber -
	/// 1], so level 20 needs at least 20 spawn points. For example, LevelNumber 2 gives Timer 70
	/// and TargetCash 240, and turns on the fly button and its arrow.
	/// </summary>
	void Awake () {
		// Time.timeScale is global and keeps its value across scene loads, so it is set back to
		// normal speed here.
		Time.timeScale = 1;
		Pnl = "GamePnl";
		DesPnl.gameObject.SetActive (true);
		NextButtonClicked = false;
		DeathPlayer = true;

		// Health starts from whatever value the slider has in the scene.
		Health = sliderH.value;
		boolCmp = true;
		boolFail = true;
		boolTotalCoin = false;
		// Found once here and used by Update to play the player's death.
		moveBehaviourScript = FindObjectOfType<MoveBehaviour> ();

		Score = 0;
		Timer = 0;

		// Tutorial Level
		if (PlayerPrefs.GetInt ("Tutorial") == 0) {
			Invoke ("Tutorial", 0f);
			// On the first level during the tutorial, every control except the map is hidden, so
			// Update can reveal them one at a time.
			if (PlayerPrefs.GetInt("LevelNumber") == 1) {
			
			
				Run.SetActive (false);
				Jump.SetActive (false);
				Fly.SetActive (false);
				Map.SetActive (true);
				Kick.SetActive (false);
				Punch.SetActive (false);
				TutorialButton.SetActive (false);
				TutorialPnl.SetActive (false);
				ArrowRun.SetActive (false);
				ArrowJump.SetActive (false);
				ArrowWalk.SetActive (false);
				ArrowPunch.SetActive (false);
				ArrowKick.SetActive (false);
				ArrowMap.SetActive (false);
				ArrowRope.gameObject.SetActive (false);

			}
		}

		// At most one of these blocks matches, for LevelNumber 1 to 20. Any other value leaves
		// Timer and TargetCash at 0, and the Timer < 1 check in Update then leads to the fail
		// panel.
		if (PlayerPrefs.GetInt("LevelNumber") == 1) {
			// Level 1 starts at 170 seconds, the value the tutorial thresholds in Update count
			// down from. Unlike the other levels, it does not enable the fly button.
			Timer = 170f;
			TargetCash = 60;
			DiscriptionText.text = "Hero, city is in great danger please save your city and nation, reach as soon as possible to the destination mark and defuse the bomb";
			Player.transform.position = PlayerPoints [0].transform.position;
			Player.transform.rotation = PlayerPoints [0].transform.rotation;
			L1.gameObject.SetActive (true);

		}


		if (PlayerPrefs.GetInt("LevelNumber") == 2) {
			TargetCash = 240;
			Timer = 70f;
			ArrowFly.gameObject.SetActive (true);
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the points over city to complete this awesome level";
			Player.transform.position = PlayerPoints [1].transform.position;
			Player.transform.rotation = PlayerPoints [1].transform.rotation;
			L2.gameObject.SetActive(true);
			flyDes.gameObject.SetActive (true);

		}	

		if (PlayerPrefs.GetInt("LevelNumber") == 3) {
			TargetCash = 60;
			Timer = 100f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Spider, a house/building is in fire go and rescue the citizens and do your best to save lives";
			Player.transform.position = PlayerPoints [2].transform.position;
			Player.transform.rotation = PlayerPoints [2].transform.rotation;
			L3.gameObject.SetActive(true);
		}	

		if (PlayerPrefs.GetInt("LevelNumber") == 4) {
			TargetCash = 270;
			Timer = 100f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by Getting the Coins";
			Player.transform.position = PlayerPoints [3].transform.position;
			Player.transform.rotation = PlayerPoints [3].transform.rotation;
			L4.gameObject.SetActive(true);
		}	

		if (PlayerPrefs.GetInt("LevelNumber") == 5) {
			TargetCash = 60;
			Timer = 240f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Hero, we have an emergency somewhere in the city, please rescue the citizen to hospital immediately";
			Player.transform.position = PlayerPoints [4].transform.position;
			Player.transform.rotation = PlayerPoints [4].transform.rotation;
			L5.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 6) {
			TargetCash = 150;
			Timer = 210f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " City police is calling for support. Hero, we need you to help them out against gangsters";
			Player.transform.position = PlayerPoints [5].transform.position;
			Player.transform.rotation = PlayerPoints [5].transform.rotation;
			L6.gameObject.SetActive(true);
		}



		if (PlayerPrefs.GetInt("LevelNumber") == 7) {
			TargetCash = 450;
			Timer = 210f;
			DiscriptionText.text = " Hero, its your duty to fly around the city and fight with criminals to provide safety";
			Fly.gameObject.SetActive (true);
			Player.transform.position = PlayerPoints [6].transform.position;
			Player.transform.rotation = PlayerPoints [6].transform.rotation;
			L7.gameObject.SetActive(true);
		}


		if (PlayerPrefs.GetInt("LevelNumber") == 8) {
			TargetCash = 150;
			Timer = 210f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Gangster Boss is continuously making trouble in the city. Hero, teach them a lesson by fighting with them and taking them down";
			Player.transform.position = PlayerPoints [7].transform.position;
			Player.transform.rotation = PlayerPoints [7].transform.rotation;
			L8.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 9) {
			TargetCash = 210;
			Timer = 210f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Hero, your task to complete this level is to rescue the citizen and fight with gangster boss";
			Player.transform.position = PlayerPoints [8].transform.position;
			Player.transform.rotation = PlayerPoints [8].transform.rotation;
			L9.gameObject.SetActive(true);
		}



		if (PlayerPrefs.GetInt("LevelNumber") == 10) {
			TargetCash = 300;
			Timer = 210f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Lets have a final fight with Criminals in the given time to complete this super fighting mission";
			Player.transform.position = PlayerPoints [9].transform.position;
			Player.transform.rotation = PlayerPoints [9].transform.rotation;
			L10.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 11) {
			TargetCash = 360;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings";
			Player.transform.position = PlayerPoints [10].transform.position;
			Player.transform.rotation = PlayerPoints [10].transform.rotation;
			L11.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 12) {
			TargetCash = 240;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Hello Spider Hero, your task is to fight with Criminals to clear this level";
			Player.transform.position = PlayerPoints [11].transform.position;
			Player.transform.rotation = PlayerPoints [11].transform.rotation;
			L12.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 13) {
			TargetCash = 540;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings";
			Player.transform.position = PlayerPoints [12].transform.position;
			Player.transform.rotation = PlayerPoints [12].transform.rotation;
			L13.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 14) {
			TargetCash = 300;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Hello Spider Hero, your task is to fight with enemies to clear this level";
			Player.transform.position = PlayerPoints [13].transform.position;
			Player.transform.rotation = PlayerPoints [13].transform.rotation;
			L14.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 15) {
			TargetCash = 210;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " City police is calling for support. Hero, we need you to help them out against gangsters";
			Player.transform.position = PlayerPoints [14].transform.position;
			Player.transform.rotation = PlayerPoints [14].transform.rotation;
			L15.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 16) {
			TargetCash = 720;
			Timer = 300f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Flying is best ability of Super Spider Hero, Show your flying skills by moving through the points over city to complete this awesome level";
			Player.transform.position = PlayerPoints [15].transform.position;
			Player.transform.rotation = PlayerPoints [15].transform.rotation;
			L16.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 17) {
			TargetCash = 270;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Hero, we have an emergency somewhere in the city, please rescue the citizen to hospital immediately";
			Player.transform.position = PlayerPoints [16].transform.position;
			Player.transform.rotation = PlayerPoints [16].transform.rotation;
			L17.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 18) {
			TargetCash = 300;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Hero, we believe in your super fighting skills fight with  dangerous enemies to clear this level";
			Player.transform.position = PlayerPoints [17].transform.position;
			Player.transform.rotation = PlayerPoints [17].transform.rotation;
			L18.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 19) {
			TargetCash = 150;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Gangster Boss is continuously making trouble in the city. Hero, teach them a lesson by fighting with them and taking them down";
			Player.transform.position = PlayerPoints [18].transform.position;
			Player.transform.rotation = PlayerPoints [18].transform.rotation;
			L19.gameObject.SetActive(true);
		}

		if (PlayerPrefs.GetInt("LevelNumber") == 20) {
			TargetCash = 870;
			Timer = 400f;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Flying is best ability of Super Spider Hero, Show your flying skills by moving through the points over city to complete this awesome level";
			Player.transform.position = PlayerPoints [19].transform.position;
			Player.transform.rotation = PlayerPoints [19].transform.rotation;
			L20.gameObject.SetActive(true);
		}

	}

	/// <summary>
	/// Logs a Firebase level-up event with the level number, the given level name, and the elapsed
	/// time under a custom "Time Spend" parameter.
	/// </summary>
	public void AnalyticsLevelup(int LevelNo, string LevelName, float Time){
		FirebaseAnalytics.LogEvent(
			FirebaseAnalytics.EventLevelUp,
			new Parameter(FirebaseAnalytics.ParameterLevel, LevelNo),
			new Parameter(FirebaseAnalytics.ParameterItemName, LevelName),
			new Parameter("Time Spend", Time));
	} 

	// Use this for initialization
	void Start () {
		
	}


	// Update is called once per frame
	void Update () {
		
		// The first-level tutorial is driven by the countdown, not by player actions. The checks
		// are not else-if, so every threshold already passed runs each frame and the last one
		// wins. At Timer 152, for example, the 170, 165, 160 and 155 blocks all run, and the punch
		// prompt is what remains. Because the timer runs only after Desok, the prompts begin when
		// the description panel is closed.
		if (PlayerPrefs.GetInt ("Tutorial") == 0) {
			if (PlayerPrefs.GetInt ("LevelNumber") == 1) {
				tutorialLevel = true;


				if (Timer < 170f) {
					TutorialText.text = "Use This Map to locate Enemies with Red Dots";
					Map.SetActive (true);
					ArrowMap.SetActive (true);
				}

				if (Timer < 165) {
					TutorialText.text = "Move Your Player Using JoyStick";
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (true);
				}
				if (Timer < 160f) {
					TutorialText.text = "Use this Button to Run faster";
					Run.SetActive (true);
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (false);
					ArrowRun.SetActive (true);
				}
				if (Timer < 155) {
					TutorialText.text = "Punch Enemy by Pressing this Button";
					Punch.SetActive (true);
					Run.SetActive (false);
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (false);
					ArrowRun.SetActive (false);
					ArrowPunch.SetActive (true);
				}
				if (Timer < 150f) {
					TutorialText.text = "Kick Enemy by Pressing this Button";
					Kick.SetActive (true);
					Punch.SetActive (false);
					Run.SetActive (false);
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (false);
					ArrowRun.SetActive (false);
					ArrowPunch.SetActive (false);
					ArrowKick.SetActive (true);
				}
				if (Timer < 145f) {
					TutorialText.text = "Press this button to Jump.";
					Jump.SetActive (true);
					Kick.SetActive (false);
					Punch.SetActive (false);
					Run.SetActive (false);
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (false);
					ArrowRun.SetActive (false);
					ArrowPunch.SetActive (false);
					ArrowKick.SetActive (false);
					ArrowJump.SetActive (true);
				}
				if (Timer < 140) {
					TutorialText.text = "During Fly Mode Use Touch pad to move around";
					Jump.SetActive (false);
					Kick.SetActive (false);
					Punch.SetActive (false);
					Run.SetActive (false);
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (false);
					ArrowRun.SetActive (false);
					ArrowPunch.SetActive (false);
					ArrowKick.SetActive (false);
					ArrowJump.SetActive (false);
					Hand.gameObject.SetActive (true);
				}
				if (Timer < 135) {
					TutorialText.text = "Good luck hero, you are good to go ";
					TutorialButton.SetActive (true);
					Jump.SetActive (false);
					Kick.SetActive (false);
					Punch.SetActive (false);
					Run.SetActive (false);
					ArrowMap.SetActive (false);
					ArrowWalk.SetActive (false);
					ArrowRun.SetActive (false);
					ArrowPunch.SetActive (false);
					ArrowKick.SetActive (false);
					ArrowJump.SetActive (false);
					Hand.gameObject.SetActive (false);
					ArrowRope.gameObject.SetActive (false);

				}
				// Below 130 seconds, the tutorial is saved as done and all controls come back.
				// From the next frame, the whole tutorial block is skipped.
				if (Timer < 130) {
					PlayerPrefs.SetInt ("Tutorial", 1);
					Jump.SetActive (true);
					Kick.SetActive (true);
					Punch.SetActive (true);
					Run.SetActive (true);
					Hand.gameObject.SetActive (false);
					TutorialPnl.SetActive (false);
			
				}
			}
		}
		// Counts down only after Desok. The display uses whole minutes and seconds: Timer 125.7
		// gives Minut 2 and Second 5, shown as 02 : 05.
		if(timerRunning)
	    {
		Timer -= Time.deltaTime;
		float Minut= Mathf.Floor (Timer / 60);
		float Second= Mathf.Floor (Timer % 60);
		TimerText.text = " "+ Minut.ToString("00") + " : " + Second.ToString ("00");
		
		}
		// The slider mirrors the shared Health every frame, so changes made by pickups appear
		// without further calls.
		sliderH.value = Health;
		// Re-applied every frame. Each case sets panel visibility, and the complete, fail and
		// pause states also freeze time with timeScale 0.
		switch (Pnl) {
		case "GamePnl":
			Time.timeScale = 1;
			GamePnl.gameObject.SetActive (true);
			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (false);
			break;	
		case "LoadingPnl":
			GamePnl.gameObject.SetActive (false);
			LoadingPnl.gameObject.SetActive (true);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (false);
			break;
		case "CompletePnl":
			Time.timeScale = 0;

			// Completion adds this level's Score to the saved TotalCash. LevelComp then adds 50
			// coins and plays the win sound. boolCmp limits this to the first frame in this state.
			if (boolCmp) {
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + Score);
				LevelComp ();
				boolCmp = false;
			} if (boolTotalCoin) {
			}
			boolTotalCoin = false;	
			GamePnl.gameObject.SetActive (false);
			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (true);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (false);
			TotalCashText.text = PlayerPrefs.GetInt ("TotalCash").ToString ();
			LevelCashText.text = Score.ToString ();
			CoinsText.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			RatePnl.gameObject.SetActive (false);
			break;
		case "FailPnl":
			Time.timeScale = 0;
			// Failure still adds the level's Score to TotalCash, but awards no coins.
			if (boolFail) {
					PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + Score);
				Levelfail ();
				boolFail = false;
			}
			LevelFailtext.text = PlayerPrefs.GetInt("TotalCoins").ToString ();
			GamePnl.gameObject.SetActive (false);
			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (true);
			PausePnl.gameObject.SetActive (false);
				TotalfailText.text = PlayerPrefs.GetInt ("TotalCash").ToString ();
				Levelfailcashtext.text =Score.ToString();
			break;
		case "PausePnl":
			Time.timeScale = 0;
			GamePnl.gameObject.SetActive (false);
			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (true);
			break;
		}
		// Both end conditions are checked every frame, and the else means a matching score is
		// ignored once Health or Timer has run out. GameOver waits three seconds before switching
		// to the fail panel, so that panel appears three seconds after Death is called.
		if (Health <= 0 || Timer < 1) {
			StartCoroutine (GameOver ());
			if (DeathPlayer == true) {
				moveBehaviourScript.Death ();
				DeathPlayer = false;
			}
		} else if (Score == TargetCash) {
			
			// Only an exact match completes the level. On level 1, a Score of 60, such as two
			// Hospital goals at 30 each, completes it.
			StartCoroutine (LevelComplete ());
			// Raises the saved unlock count only when this level is the highest unlocked one. For
			// example, ToatalUnlockLevels 3 on level 3 becomes 4. On later frames 4 no longer
			// equals 3, so it is raised once, and replaying an earlier level leaves it unchanged.
			if (PlayerPrefs.GetInt ("ToatalUnlockLevels") == PlayerPrefs.GetInt ("LevelNumber")) {
				PlayerPrefs.SetInt ("ToatalUnlockLevels", PlayerPrefs.GetInt ("ToatalUnlockLevels") + 1);

			}

		}


		// Unlock the next level once this one is complete
		if (Pnl != "CompletePnl") {
			// The per-level unlock keys below are written only in the complete state.
			return;
		}
		// Keyed on MenuManager.LevelNo rather than the LevelNumber preference. Completing levels 1
		// to 14 sets the flag of the following level, and 15 or higher sets nothing here.
		if (MenuManager.LevelNo == 1) {
			PlayerPrefs.SetInt ("level2", 1);
		}
		else if (MenuManager.LevelNo == 2) {
			PlayerPrefs.SetInt ("level3", 1);
		}
		else if (MenuManager.LevelNo == 3) {
			PlayerPrefs.SetInt ("level4", 1);
		}
		else if (MenuManager.LevelNo == 4) {
			PlayerPrefs.SetInt ("level5", 1);
		}
		else if (MenuManager.LevelNo == 5) {
			PlayerPrefs.SetInt ("level6", 1);
		}
		else if (MenuManager.LevelNo == 6) {
			PlayerPrefs.SetInt ("level7", 1);
		}
		else if (MenuManager.LevelNo == 7) {
			PlayerPrefs.SetInt ("level8", 1);
		}
		else if (MenuManager.LevelNo == 8) {
			PlayerPrefs.SetInt ("level9", 1);
		}
		else if (MenuManager.LevelNo == 9) {
			PlayerPrefs.SetInt ("level10", 1);
		}
		else if (MenuManager.LevelNo == 10) {
			PlayerPrefs.SetInt ("level11", 1);
		}
		else if (MenuManager.LevelNo == 11) {
			PlayerPrefs.SetInt ("level12", 1);
		}
		else if (MenuManager.LevelNo == 12) {
			PlayerPrefs.SetInt ("level13", 1);
		}
		else if (MenuManager.LevelNo == 13) {
			PlayerPrefs.SetInt ("level14", 1);
		}
		else if (MenuManager.LevelNo == 14) {
			PlayerPrefs.SetInt ("level15", 1);
		}
	}

	/// <summary>
	/// Switches to the pause state, which Update turns into timeScale 0 and the pause panel, and
	/// calls the ad manager's pause hook.
	/// </summary>
	public void pause(){
		Pnl = "PausePnl";
		AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost ();

	}

	/// <summary>
	/// Closes the level description and starts the countdown. The tutorial panel opens only if
	/// Update has already marked this as the tutorial level.
	/// </summary>
	public void Desok(){
		if (tutorialLevel == true) {
			TutorialPnl.SetActive (true);
		}
		timerRunning = true;
		Time.timeScale = 1f;
		DesPnl.gameObject.SetActive (false);

	}

	// On Click Restart Button
	public void Restart(){
		// Restores time, then reloads the current scene asynchronously. From the next Update, the
		// loading panel shows until the new scene replaces this one.
		Time.timeScale = 1;
		AdsManager.Instance.LevelFailedAndClearAdsWithOutChartBoost ();
		Pnl = "LoadingPnl";
		Application.LoadLevelAsync(Application.loadedLevel);
	}

	/// <summary>
	/// Returning to the game state makes Update set timeScale back to 1 on its next run, so the 0
	/// set here lasts at most until then.
	/// </summary>
	public void Resume(){
		Pnl = "GamePnl";
		Time.timeScale = 0;

	}

	/// <summary>
	/// Shows an interstitial ad, then loads the Menu scene through LoadingScreen, which drives the
	/// loading bar.
	/// </summary>
	public void Menu(){
		Time.timeScale = 1.0f;
		AdsManager.Instance.ShowAdmobInterstitial ();
		Pnl = "LoadingPnl";
		StartCoroutine (LoadingScreen ("Menu"));
	}

	/// <summary>
	/// Same scene change as Menu, but first raises the static NextButtonClicked flag. The flag
	/// stays set across the scene load until the next Awake clears it.
	/// </summary>
	public void Next(){
		Time.timeScale = 1;
		AdsManager.Instance.LevelFailedAndClearAdsWithOutChartBoost ();
		NextButtonClicked = true;
		Pnl = "LoadingPnl";
		StartCoroutine (LoadingScreen ("Menu"));
	}

	/// <summary>
	/// Opens the store page, moves on to the complete state and records RateUs as 1, so
	/// LevelComplete does not show the rate panel again.
	/// </summary>
	public void Rate(){
		RatePnl.SetActive (false);
		Pnl = "CompletePnl";
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.flying.spider.superhero");
		PlayerPrefs.SetInt ("RateUs", 1);
	}
	// Coroutine for Game Over
	IEnumerator GameOver ()
	{
		// WaitForSeconds follows scaled time, so this wait halts while timeScale is 0.
		yield return new WaitForSeconds (3f);
		Pnl = "FailPnl";

	}

	/// <summary>
	/// After three seconds, even-numbered levels show the rate panel if RateUs is still 0, and stop
	/// the timer while it is open. Otherwise the state goes straight to complete. The rate-panel
	/// path leaves Pnl unchanged, and Rate or RateNo moves it on.
	/// </summary>
	IEnumerator LevelComplete ()
	{	
		
		
		yield return new WaitForSeconds (3f);
		if (PlayerPrefs.GetInt("LevelNumber") % 2 == 0 && PlayerPrefs.GetInt("RateUs") == 0)
		{	
				Time.timeScale = 1;
				// Stop the clock while the rate panel is open
				timerRunning = false;

				RatePnl.SetActive (true);

		}
		else
		{
			Pnl = "CompletePnl";
		}

	}

	/// <summary>
	/// Declining leaves RateUs at 0, so the panel is offered again on the next even level.
	/// </summary>
	public void RateNo()
	{
		Pnl = "CompletePnl";
	}

	/// <summary>
	/// Adds a fixed 50 to the saved TotalCoins, regardless of Score, and plays the win clip.
	/// </summary>
	public void LevelComp(){
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + 50);
		Gamesource.clip = Levelcomp;
		Gamesource.PlayOneShot (Levelcomp);
	}


	public void Levelfail(){
		Gamesource.clip = LevelFail;
		Gamesource.PlayOneShot (LevelFail);
	}

	public void ok(){
		TutorialPnl.SetActive (false);

	}

	/// <summary>
	/// Starts loading the named scene and copies its progress into loadingBar once per frame until
	/// the load reports done.
	/// </summary>
	IEnumerator LoadingScreen(string level)
	{ 
		asyncOperation = SceneManager.LoadSceneAsync(level);
		while(!asyncOperation.isDone)
		{
			loadingBar.fillAmount = asyncOperation.progress; 
			yield return null;
		}
	}
}
