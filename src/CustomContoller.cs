/*
 * Runs one gameplay level. It turns on the spawn points, spawners and door colliders that match
 * the level number. Each frame it then updates the kill, headshot, timer and health displays and
 * decides the outcome. Each outcome is started once, guarded by winCheck, loseCheck and the static
 * lifeend, and ends with time frozen at timeScale 0 and a dialog shown. The win and loss
 * coroutines write progress, coins and counters to PlayerPrefs, which the replay and next-level
 * handlers read afterwards. Statics such as lifeadd, lifeend and watchvideo outlive scene loads,
 * so Start resets them before play.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Purchasing;
using MoreMountains.Tools;
using MoreMountains.CorgiEngine;

public class CustomContoller : MonoBehaviour
{
	public GameObject totalEnemies;
	public GameObject EnemiesKilled;
	public GameObject headShot;
	public GameObject HeadshotEneTotal;
	public GameObject HeadShotEneKilled;
	public GameObject timebg;
	public GameObject time;
	/// <summary>
	/// Seconds left in a timed level, counted down with scaled time in Update. The 900 start is
	/// replaced in Start, first by TotalSeconds and then, for timed levels, by the level's Time.
	/// </summary>
	private float timer = 900;
	/// <summary>
	/// Whole seconds left, the truncation of timer; a timed level ends when it reaches 0. For
	/// example, timer 0.7 gives 0, so TimeOver runs with under a second still left on the float.
	/// </summary>
	public int TotalSeconds = 70;
	public GameObject arrow1;
	public GameObject arrow2;
	public GameObject arrow3;
	public GameObject arrow4;
	public bool isFinishedLevel;
	public Text timeText;
	int min;
	int sec;
	string minsString;
	string secString;

	public Text missionText;
	public Image mScoreImage;
	public Image mKillImage;
	public Image mEscapedImage;

	[Space (20f)]

	public Image winDialog;
	public Image loseDialog;
	public Image pauseDialog;
	[Space (20f)]
	public Text Bullets;
	public Image helpImage;
	[Space (20f)]
	public GameObject dummyTargetParent;
	public GameObject SpawnerParent;
	public GameObject EnemyEscapeEffect;
	public GameObject TimeAttackMissionEnemies;
	public GameObject FreeModeSpawners;
	/// <summary>
	/// Copy of FPSPlayer.playerhealth taken each frame in Update. Start sets it to 1, but Update
	/// overwrites it before it is read.
	/// </summary>
	static float healthbarValue;
	[Space (20f)]
	public GameObject progressbarFront;
	public GameObject healthbar;
	[Space (20f)]
	public GameObject[] tutorialImage ;
	public GameObject cameraMain;
	public GameObject transparent;
	public GameObject shootButton;
	public GameObject bulletText;
	public GameObject tutorialPlay;
	public GameObject tutorialSkip;
	public GameObject dialog;
	public GameObject pauseButton;
	public GameObject timerText;
	public GameObject HeadShotMsg;
	private Vector3 cameraMainInitialPos;
	private Vector3 cameraMainFinalPos;



	public AudioSource announcement;
	public AudioSource holdBreath;
	public AudioSource siran;


	private int tutorialBullets;
	private bool isMission3;
	private bool isMission4;
	private bool isMission5;
	private bool isStartFill;
	private bool filled;

	/// <summary>
	/// Keeps LevelSuccess from granting the life and the 50 coins more than once per play of the
	/// level; Start clears it.
	/// </summary>
	private static bool lifeadd;

	[HideInInspector]public int escape;
	[HideInInspector]public int died;
	bool winCheck;
	bool loseCheck;
	public GameObject[] spawnPointsPlayer;
	public GameObject[] EnemiesSpawn;
	public GameObject[] DoorsCollider;


	public static float healthIncrease;

	public GameObject rewardcoins;

	public static bool revive;
	/// <summary>
	/// Set true when a death first fails the level and again in watchvideosuccess; Start clears it.
	/// </summary>
	public static bool watchvideo;
	/// <summary>
	/// Health bar fill worked out from player health as (health - 100) / 100, so 100 health reads 0
	/// and 200 reads 1. Zero or less fails the level.
	/// </summary>
	public static float healthsecond;
	void Awake()
	{
		// Hides the first child of the object tagged lifebar. FindWithTag needs that object to be
		// in the scene.
		GameObject.FindWithTag ("lifebar").transform.GetChild (0).gameObject.SetActive (false);
		// Gameplay runs with the music stopped. The pause and result screens start it again, and
		// ResumeGame and Replay stop it.
		PersistentSingleton<SoundManager>.Instance.stopMusic ();
		// A scene can be loaded from a frozen dialog, so time is unfrozen here before anything
		// else runs.
		Time.timeScale = 1f;
		// Removes a MainMusic object if one is still present from an earlier scene.
		if (GameObject.Find ("MainMusic")) {
			Destroy (GameObject.Find ("MainMusic"));
		}

	}

	void Start ()
	{	


		// Weapon choice 2 hides the left and right objects; any other value shows them.
		if (SelectionScene.WeaponCounter == 2) {
			left.SetActive (false);
			right.SetActive (false);
		} else {
			left.SetActive (true);
			right.SetActive (true);
		}

		// These statics keep their values across scene loads. Without this reset, a reload after a
		// death or a win would start with stale guards.
		watchvideo = false;
		lifeend = true;
		lifeadd = false; 

		// The kill and headshot counts are static and must start at zero. The win check in Update
		// compares the kills for equality with NumOfEnemies.
		EnemiesCount.EnemiesCounter = 0;
		EnemiesCount.headShotCounter = 0;
		// Shows the target as a slash and the level's enemy total, beside the live count that
		// Update writes.
		totalEnemies.GetComponent<Text> ().text = "/" + (LevelManager.Instance.currentLevel.NumOfEnemies).ToString ();
		if (LevelManager.Instance.currentLevel.isHeadShootEnable) {
			headShot.SetActive (true);
			HeadshotEneTotal.GetComponent<Text> ().text = "/" + (LevelManager.Instance.currentLevel.HeadShoot);
		}
		// The countdown starts from TotalSeconds, which stands unless the level is timed. Untimed
		// levels never decrement timer, so the shown time stays fixed.
		timer = TotalSeconds; 
		healthbarValue = 1;

		// Each level number turns on one player spawn point plus its own set of enemy spawners and
		// door colliders. Nothing is turned off here, so the chosen objects add to whatever the
		// scene already has active. The arrays must be long enough for the highest index used, for
		// example 18 EnemiesSpawn and 14 DoorsCollider entries for level 12 and above.
		if (LevelManager.Instance.levelNumber == 0) {
			spawnPointsPlayer[0].SetActive(true); 
			EnemiesSpawn[0].SetActive(true); 
			EnemiesSpawn[1].SetActive(true); 
			EnemiesSpawn[2].SetActive(true); 
			DoorsCollider[0].SetActive(true); 
			DoorsCollider[1].SetActive(true); 
			DoorsCollider[2].SetActive(true); 
			DoorsCollider[3].SetActive(true); 
		}

		if (LevelManager.Instance.levelNumber == 1) {
			spawnPointsPlayer[1].SetActive(true); 
			EnemiesSpawn[0].SetActive(true); 
			EnemiesSpawn[1].SetActive(true); 
			EnemiesSpawn[2].SetActive(true); 
			EnemiesSpawn[3].SetActive(true); 
			DoorsCollider[0].SetActive(true); 
			DoorsCollider[1].SetActive(true); 
			DoorsCollider[2].SetActive(true); 
			DoorsCollider[3].SetActive(true); 
			DoorsCollider[4].SetActive(true); 
			DoorsCollider[5].SetActive(true); 
		}

		if (LevelManager.Instance.levelNumber == 2) {
			spawnPointsPlayer[1].SetActive(true); 
			EnemiesSpawn[0].SetActive(true); 
			EnemiesSpawn[1].SetActive(true); 
			EnemiesSpawn[2].SetActive(true); 
			EnemiesSpawn[3].SetActive(true); 
			EnemiesSpawn[4].SetActive(true); 
			DoorsCollider[0].SetActive(true); 
			DoorsCollider[1].SetActive(true); 
			DoorsCollider[2].SetActive(true); 
			DoorsCollider[3].SetActive(true); 
			DoorsCollider[4].SetActive(true); 
			DoorsCollider[5].SetActive(true); 
			DoorsCollider[6].SetActive(true); 
		}
		if (LevelManager.Instance.levelNumber == 3) {
			spawnPointsPlayer[1].SetActive(true); 
			EnemiesSpawn[0].SetActive(true); 
			EnemiesSpawn[1].SetActive(true); 
			EnemiesSpawn[2].SetActive(true); 
			EnemiesSpawn[3].SetActive(true); 
			EnemiesSpawn[4].SetActive(true); 
			DoorsCollider[0].SetActive(true); 
			DoorsCollider[1].SetActive(true); 
			DoorsCollider[2].SetActive(true); 
			DoorsCollider[3].SetActive(true); 
			DoorsCollider[4].SetActive(true); 
			DoorsCollider[5].SetActive(true); 
			DoorsCollider[6].SetActive(true); 
		}
		if (LevelManager.Instance.levelNumber == 4) {
			spawnPointsPlayer[1].SetActive(true); 
			EnemiesSpawn[0].SetActive(true); 
			EnemiesSpawn[1].SetActive(true); 
			EnemiesSpawn[2].SetActive(true); 
			EnemiesSpawn[3].SetActive(true); 
			EnemiesSpawn[4].SetActive(true); 
			EnemiesSpawn[5].SetActive(true); 
			DoorsCollider[0].SetActive(true); 
			DoorsCollider[1].SetActive(true); 
			DoorsCollider[2].SetActive(true); 
			DoorsCollider[3].SetActive(true); 
			DoorsCollider[4].SetActive(true); 
			DoorsCollider[5].SetActive(true); 
			DoorsCollider[6].SetActive(true); 
		}
		if (LevelManager.Instance.levelNumber == 5) {
			spawnPointsPlayer[1].SetActive(true); 
			EnemiesSpawn[0].SetActive(true); 
			EnemiesSpawn[1].SetActive(true); 
			EnemiesSpawn[2].SetActive(true); 
			EnemiesSpawn[3].SetActive(true); 
			EnemiesSpawn[4].SetActive(true); 
			EnemiesSpawn[5].SetActive(true); 
			DoorsCollider[0].SetActive(true); 
			DoorsCollider[1].SetActive(true); 
			DoorsCollider[2].SetActive(true); 
			DoorsCollider[3].SetActive(true); 
			DoorsCollider[4].SetActive(true); 
			DoorsCollider[5].SetActive(true); 
			DoorsCollider[6].SetActive(true); 
		}
		if (LevelManager.Instance.levelNumber == 6) {
			spawnPointsPlayer[1].SetActive(true); 
			EnemiesSpawn[0].SetActive(true); 
			EnemiesSpawn[1].SetActive(true); 
			EnemiesSpawn[2].SetActive(true); 
			EnemiesSpawn[3].SetActive(true); 
			EnemiesSpawn[4].SetActive(true); 
			EnemiesSpawn[5].SetActive(true); 
			EnemiesSpawn[6].SetActive(true); 
			DoorsCollider[0].SetActive(true); 
			DoorsCollider[1].SetActive(true); 
			DoorsCollider[2].SetActive(true); 
			DoorsCollider[3].SetActive(true); 
			DoorsCollider[4].SetActive(true); 
			DoorsCollider[5].SetActive(true); 
			DoorsCollider[6].SetActive(true); 
			DoorsCollider[7].SetActive(true); 
			DoorsCollider[8].SetActive(true); 
		}
		if (LevelManager.Instance.levelNumber == 7) {
			spawnPointsPlayer[2].SetActive(true); 
			EnemiesSpawn[4].SetActive(true); 
			EnemiesSpawn[5].SetActive(true); 
			EnemiesSpawn[6].SetActive(true); 
			EnemiesSpawn[7].SetActive(true); 
			EnemiesSpawn[8].SetActive(true); 
			EnemiesSpawn[9].SetActive(true); 
			EnemiesSpawn[10].SetActive(true); 
			DoorsCollider[6].SetActive(true); 
			DoorsCollider[7].SetActive(true); 
			DoorsCollider[8].SetActive(true); 
			DoorsCollider[9].SetActive(true); 
			DoorsCollider[10].SetActive(true); 
		}
		if (LevelManager.Instance.levelNumber == 8) {
			spawnPointsPlayer[2].SetActive(true); 
			EnemiesSpawn[4].SetActive(true); 
			EnemiesSpawn[5].SetActive(true); 
			EnemiesSpawn[6].SetActive(true); 
			EnemiesSpawn[7].SetActive(true); 
			EnemiesSpawn[8].SetActive(true); 
			EnemiesSpawn[9].SetActive(true); 
			EnemiesSpawn[10].SetActive(true); 
			EnemiesSpawn[12].SetActive(true); 
			DoorsCollider[6].SetActive(true); 
			DoorsCollider[7].SetActive(true); 
			DoorsCollider[8].SetActive(true); 
			DoorsCollider[9].SetActive(true); 
			DoorsCollider[10].SetActive(true); 
		}
		if (LevelManager.Instance.levelNumber == 9) {
			spawnPointsPlayer[2].SetActive(true); 
			EnemiesSpawn[4].SetActive(true); 
			EnemiesSpawn[5].SetActive(true); 
			EnemiesSpawn[6].SetActive(true); 
			EnemiesSpawn[7].SetActive(true); 
			EnemiesSpawn[8].SetActive(true); 
			EnemiesSpawn[9].SetActive(true); 
			EnemiesSpawn[10].SetActive(true); 
			EnemiesSpawn[11].SetActive(true); 
			DoorsCollider[6].SetActive(true); 
			DoorsCollider[7].SetActive(true); 
			DoorsCollider[8].SetActive(true); 
			DoorsCollider[9].SetActive(true); 
			DoorsCollider[10].SetActive(true); 
		}
		if (LevelManager.Instance.levelNumber == 10) {
			spawnPointsPlayer[2].SetActive(true); 
			EnemiesSpawn[4].SetActive(true); 
			EnemiesSpawn[5].SetActive(true); 
			EnemiesSpawn[6].SetActive(true); 
			EnemiesSpawn[7].SetActive(true); 
			EnemiesSpawn[8].SetActive(true); 
			EnemiesSpawn[9].SetActive(true); 
			EnemiesSpawn[10].SetActive(true); 
			EnemiesSpawn[11].SetActive(true); 
			EnemiesSpawn[12].SetActive(true); 
			EnemiesSpawn[13].SetActive(true); 
			DoorsCollider[6].SetActive(true); 
			DoorsCollider[7].SetActive(true); 
			DoorsCollider[8].SetActive(true); 
			DoorsCollider[9].SetActive(true); 
			DoorsCollider[10].SetActive(true); 
			DoorsCollider[11].SetActive(true); 
			DoorsCollider[12].SetActive(true); 
		}
		if (LevelManager.Instance.levelNumber == 11) {
			spawnPointsPlayer[2].SetActive(true); 
			EnemiesSpawn[4].SetActive(true); 
			EnemiesSpawn[5].SetActive(true); 
			EnemiesSpawn[6].SetActive(true); 
			EnemiesSpawn[7].SetActive(true); 
			EnemiesSpawn[8].SetActive(true); 
			EnemiesSpawn[9].SetActive(true); 
			EnemiesSpawn[10].SetActive(true); 
			EnemiesSpawn[11].SetActive(true); 
			EnemiesSpawn[12].SetActive(true); 
			EnemiesSpawn[13].SetActive(true); 
			DoorsCollider[6].SetActive(true); 
			DoorsCollider[7].SetActive(true); 
			DoorsCollider[8].SetActive(true); 
			DoorsCollider[9].SetActive(true); 
			DoorsCollider[10].SetActive(true); 
			DoorsCollider[11].SetActive(true); 
			DoorsCollider[12].SetActive(true); 
		}
		// Level 12 and every higher number share this last layout.
		if (LevelManager.Instance.levelNumber >= 12) {
			spawnPointsPlayer[3].SetActive(true); 
			EnemiesSpawn[6].SetActive(true); 
			EnemiesSpawn[7].SetActive(true); 
			EnemiesSpawn[8].SetActive(true); 
			EnemiesSpawn[9].SetActive(true); 
			EnemiesSpawn[10].SetActive(true); 
			EnemiesSpawn[11].SetActive(true); 
			EnemiesSpawn[12].SetActive(true); 
			EnemiesSpawn[13].SetActive(true); 
			EnemiesSpawn[14].SetActive(true); 
			EnemiesSpawn[15].SetActive(true);
			EnemiesSpawn[16].SetActive(true);
			EnemiesSpawn[17].SetActive(true);
			DoorsCollider[8].SetActive(true); 
			DoorsCollider[9].SetActive(true); 
			DoorsCollider[10].SetActive(true); 
			DoorsCollider[11].SetActive(true); 
			DoorsCollider[12].SetActive(true); 
			DoorsCollider[13].SetActive(true); 
		}

		// Timed levels show the time panel and take their length from the level data.
		if (LevelManager.Instance.currentLevel.isEnableTime) {
			timebg.SetActive (true);
			print ("Time On");
			timer = LevelManager.Instance.currentLevel.Time;
			// One frame's delta comes off the level time right away, so TotalSeconds is set before
			// the first Update. A level Time of 60 gives about 59.98, so TotalSeconds is 59.
			if (!isFinishedLevel) {
				timer -= Time.deltaTime;
				TotalSeconds = (int)timer;
			}
		}
	}

	void Update ()
	{
		// Timer formats timer before this frame's countdown, so the display lags one frame behind.
		Timer ();
		if (LevelManager.Instance.currentLevel.isHeadShootEnable) {
			HeadShotEneKilled.GetComponent<Text> ().text = EnemiesCount.headShotCounter.ToString ();
		}
		EnemiesKilled.GetComponent<Text> ().text = EnemiesCount.EnemiesCounter.ToString ();
		// Health bar fill, for example: health 150 gives (150 - 100) / 100 = 0.5.
		healthbarValue = FPSPlayer.playerhealth;
		healthsecond = healthbarValue;
		healthsecond -= 100;
		healthsecond /= 100;

		print (healthsecond);
		healthbar.GetComponent<Image> ().fillAmount = healthsecond;
		// Counts down only in timed levels. Once TotalSeconds is 0, the else branch runs TimeOver,
		// which freezes time and shows the lose dialog.
		if (LevelManager.Instance.currentLevel.isEnableTime) {
			if (TotalSeconds > 0) {
				timer -= Time.deltaTime;
				TotalSeconds = (int)timer;	
			} else {
				TimeOver ();	

			}
		}
		// Winning needs the exact enemy total. When headshots are enabled, a full kill count with
		// too few headshots is a loss. winCheck and loseCheck start each result only once.
		if (LevelManager.Instance.currentLevel.NumOfEnemies == EnemiesCount.EnemiesCounter && !winCheck && !loseCheck) {
			arrow1.SetActive (false);
			arrow2.SetActive (false);
			arrow3.SetActive (false);
			arrow4.SetActive (false);
			if (LevelManager.Instance.currentLevel.isHeadShootEnable) {
				print ("head shot enable " + LevelManager.Instance.currentLevel.HeadShoot);
				if (EnemiesCount.headShotCounter >= LevelManager.Instance.currentLevel.HeadShoot) {
					winCheck = true;
					StartCoroutine ("LevelSuccess");
				} else {
					loseCheck = true;
					StartCoroutine ("LevelFailed");
				}
			} else {
				winCheck = true;
				StartCoroutine ("LevelSuccess");

			}
		}
		// Death fails the level. lifeend lets LevelFailed start once per life, and
		// watchvideosuccess sets it again after a revive. This path does not set loseCheck.
		if (healthsecond <= 0f) {
			arrow1.SetActive (false);
			arrow2.SetActive (false);
			arrow3.SetActive (false);
			arrow4.SetActive (false);
			if (lifeend) {
				StartCoroutine ("LevelFailed");
				lifeend = false;
		watchvideo = true;
			}

		}
	}

	/// <summary>
	/// Writes timer as zero-padded minutes and seconds. For example, 75.4 gives min 1 and sec 15
	/// and shows 01 : 15, while 65 shows 01 : 05. At zero or below it leaves the text as it was and
	/// sets isFinishedLevel.
	/// </summary>
	void Timer ()
	{
		if (timer > 0) {
			min = (int)timer / 60;
			sec = (int)timer % 60;
			minsString = string.Empty + min;
			secString = string.Empty + sec;
			if (sec < 10) {
				secString = "0" + secString;	
			}
			if (min < 10) {
				minsString = "0" + minsString;
			}
			time.GetComponent<Text> ().text = minsString + " : " + secString;
		} else {
			isFinishedLevel = true;
		}
	}


	/// <summary>
	/// Unfreezes time before loading build index 1, because the dialogs leave timeScale at 0.
	/// </summary>
	public void moveToSelection ()
	{
		Time.timeScale = 1f;
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Reloads the open scene by its build index after unfreezing time. Passing false leaves the
	/// saved level as it is, which suits a loss, because only LevelSuccess advances it.
	/// </summary>
	public void replay (bool isWin)
	{

		Time.timeScale = 1f;
		if (isWin) {
			PlayerPrefs.SetInt ("currentLevel", PlayerPrefs.GetInt ("currentLevel") - 1);
		} 
		Application.LoadLevel (Application.loadedLevel);
	}

	public void moveToHome ()
	{
		Time.timeScale = 1f;
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Reads the saved level that LevelSuccess has already advanced. Values 10, 20 and 30 go to
	/// MissionSelection and any other value goes to SelectionScene. For example, winning while the
	/// saved value is 9 leaves 10 and opens MissionSelection.
	/// </summary>
	public void moveToNextLevel ()
	{
		Time.timeScale = 1f;
		int currentLevelNumber = PlayerPrefs.GetInt ("currentLevel");
		if (currentLevelNumber == 10 || currentLevelNumber == 20 || currentLevelNumber == 30) {
			Application.LoadLevel ("MissionSelection");
		} else {
			Application.LoadLevel ("SelectionScene");
		}

	}	

	/// <summary>
	/// Ends a timed level as a loss. Update calls it directly rather than through LevelFailed, so
	/// it sets no counters, shows no ads and leaves loseCheck alone.
	/// </summary>
	public void TimeOver ()
	{
		if (GameManager.Instance.isMusic) {
			PersistentSingleton<SoundManager>.Instance.playMusic ();
		}
		Time.timeScale = 0f;
		loseDialog.gameObject.SetActive (true);
	}

	/// <summary>
	/// Win sequence, started once by Update. WaitForSeconds uses scaled time, so the 1.6 s pause
	/// passes while play continues. Only then is time frozen and the win dialog shown.
	/// </summary>
	IEnumerator LevelSuccess ()
	{
		// The life and the 50 coins are granted at once, before the wait, and lifeadd stops a
		// second grant.
		if (!lifeadd) {
		GameManager.Instance.giveLife (1);	
			lifeadd = true;
			GameManager.Instance.SetCoin (50,true);
		}

		if (GameManager.Instance.isMusic) {
			PersistentSingleton<SoundManager>.Instance.playMusic ();
		}
		yield return new WaitForSeconds (1.6f);
		rewardcoins.GetComponent<Text>().text = LevelManager.Instance.currentLevel.CoinsOnComplete.ToString();
		Time.timeScale = 0f;
		winDialog.gameObject.SetActive (true);
		// Adds this level's CoinsOnComplete to the running levelbonus total kept in PlayerPrefs.
		PlayerPrefs.SetInt ("levelbonus", PlayerPrefs.GetInt ("levelbonus") + LevelManager.Instance.currentLevel.CoinsOnComplete);

		// Unlocks the entry two above GameManager's currentLevel; for currentLevel 3 the key is
		// Level5Locked. The check below writes that same key, but only while another level exists.
		int levelunlocknumber = GameManager.Instance.currentLevel;
		print ("Next Unlock Level " + ((levelunlocknumber + 2)));
		PlayerPrefsX.SetBool ("Level"+(levelunlocknumber+2)+"Locked", false);
  
		if (GameManager.Instance.currentLevel + 1 < GameManager.Instance.TotalLevels) {
		
			PlayerPrefsX.SetBool ("Level" + (GameManager.Instance.currentLevel + 2) + "Locked", false);
		}
		// The saved level advances past the one just won; replay(true) steps it back.
		PlayerPrefs.SetInt ("currentLevel", PlayerPrefs.GetInt ("currentLevel") + 1);

		// Players who bought ad removal see no ad. Otherwise an even "SUCCESSCOUNTER" shows an
		// interstitial and an odd one shows a cross-promotion. Each win counts one.
		if (PlayerPrefsX.GetBool ("REMOVEADS_PURCHASED") == false) {
			if (PlayerPrefs.GetInt ("SUCCESSCOUNTER") % 2 == 0) {
				RALNELOR.Instance.ShowInterstitial ("Success");
			} else {
				RALNELOR.Instance.ShowCrossPromotion ("Success");
			}
		}
		// The counter rises after the choice is made, so the first win, with the counter at 0,
		// takes the interstitial branch.
		PlayerPrefs.SetInt ("SUCCESSCOUNTER", PlayerPrefs.GetInt ("SUCCESSCOUNTER") + 1);
RALNELOR.Instance.LogEvent ("Success");
	}


	/// <summary>
	/// Loss sequence. The tiny wait moves the freeze and the lose dialog to a later frame, after
	/// the Update that started them has finished.
	/// </summary>
	IEnumerator LevelFailed ()
	{
		if (GameManager.Instance.isMusic) {
			PersistentSingleton<SoundManager>.Instance.playMusic ();
		}
		yield return new WaitForSeconds (0.001f);
		Time.timeScale = 0f;
		loseDialog.gameObject.SetActive (true);
		// Uses the same ad rule as on success, but alternates on "FAILCOUNTER", which each failure
		// counts.
		if (PlayerPrefsX.GetBool ("REMOVEADS_PURCHASED") == false) {
			if (PlayerPrefs.GetInt ("FAILCOUNTER") % 2 == 0) {
				RALNELOR.Instance.ShowInterstitial ("Fail");
			} else {
				RALNELOR.Instance.ShowCrossPromotion ("Fail");

			}
		}
		PlayerPrefs.SetInt ("FAILCOUNTER", PlayerPrefs.GetInt ("FAILCOUNTER") + 1);
RALNELOR.Instance.LogEvent ("Failed");
	}

	/// <summary>
	/// Freezes play, starts the music, shows the pause dialog and logs the pause. An interstitial
	/// follows unless REMOVEADS_PURCHASED is set.
	/// </summary>
	public void PauseGame ()
	{
		if (GameManager.Instance.isMusic) {
			PersistentSingleton<SoundManager>.Instance.playMusic ();
		}
		Time.timeScale = 0;
		pauseDialog.gameObject.SetActive (true);
		RALNELOR.Instance.LogEvent ("GamePaused");
		if (PlayerPrefsX.GetBool ("REMOVEADS_PURCHASED") == false) {
			RALNELOR.Instance.ShowInterstitial ("Pause");
		}
	}

	/// <summary>
	/// Undoes PauseGame: it stops the music, sets timeScale back to 1 and hides the dialog.
	/// </summary>
	public void ResumeGame ()
	{
		PersistentSingleton<SoundManager>.Instance.stopMusic ();
		Time.timeScale = 1;
		pauseDialog.gameObject.SetActive (false);
	}

	/// <summary>
	/// Leaves timeScale alone; Awake in the reloaded scene sets it to 1.
	/// </summary>
	public void Replay ()
	{
		PersistentSingleton<SoundManager>.Instance.stopMusic ();
		Application.LoadLevel (Application.loadedLevel);
	}

	public void NextLevel ()
	{	
		// Loads LevelSelection by name without changing timeScale or the saved level.
		Application.LoadLevel ("LevelSelection");	
	}

	public void Home ()
	{
		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// True while a death may still start LevelFailed. Update clears it on the first failure, and
	/// Start and watchvideosuccess set it again.
	/// </summary>
	public static bool lifeend = true;

	/// <summary>
	/// Requests the reward video, then records Life as GameManager's reward type.
	/// </summary>
	public void ReviveVideo ()
	{
		RALNELOR.Instance.ShowRewardBasedVideo ();
	GameManager.Instance.rewardvideoType = GameManager.RewardvideoType.Life;
	}

	/// <summary>
	/// Called after the revive video. It unfreezes the game, closes the lose dialog and re-arms the
	/// death and headshot checks. Player health is not changed here, so it must be restored above
	/// 100 elsewhere, or the next Update fails the level again.
	/// </summary>
	public void watchvideosuccess ()
	{
		Time.timeScale = 1f;
		loseDialog.gameObject.SetActive (false);
		watchvideo = true;
		loseCheck = false;
		print ("reveive 2 " +  FPSPlayer.playerhealth);

		lifeend = true;
	}
	/// <summary>
	/// Objects that Start shows or hides according to the weapon choice.
	/// </summary>
	public GameObject left, right;
}
