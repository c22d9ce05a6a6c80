/*
 * Plays the game through Example.Build and Example.Do, the same calls the command-line example
 * makes, then checks HUD objects, PlayerPrefs, Time.timeScale, the scene loaded and the ads that
 * the RALNELOR stub recorded. Each frames command steps 0.02 s, so 50 frames are one second of
 * unscaled time. PlayerPrefs, Time.timeScale and the static counters outlive Host.Reset, which is
 * why the constructor and some tests set them first.
 */
using System.Linq;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The host's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test plays in a fresh scene that the example builds, with fresh PlayerPrefs.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Read through Example's static fields, so they always refer to the scene from the latest
	/// Build.
	/// </summary>
	static CustomContoller game {
		get { return Example.controller; }
	}

	static store shop {
		get { return Example.shop; }
	}

	/// <summary>
	/// xUnit builds a new instance per test, so this clears coins, lives and currentLevel left by
	/// earlier tests and makes the billing stub answer unpaid again.
	/// </summary>
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		StoreController.answerPaid = false;
	}

	/// <summary>
	/// Always plays with weapon 1.
	/// </summary>
	static void Play (int level, params string[] lines)
	{
		Example.Build (level, 1);
		Do (lines);
	}

	static void Do (params string[] lines)
	{
		foreach (string line in lines) {
			Example.Do (line);
		}
	}

	/// <summary>
	/// Indices of the active objects, space separated, such as "0 1 2".
	/// </summary>
	static string Active (GameObject[] objects)
	{
		return string.Join (" ", Enumerable.Range (0, objects.Length).Where (i => objects[i].activeSelf));
	}

	/// <summary>
	/// Build adds a new RALNELOR and destroys the old one, so Instance finds the new one and its
	/// list holds only the current scene's ads.
	/// </summary>
	static string Ads ()
	{
		return string.Join (",", RALNELOR.Instance.ads);
	}

	[Theory]
	[InlineData (3, 1, "1", "0 1 2 3 4", "0 1 2 3 4 5 6")]
	[InlineData (13, 2, "3", "6 7 8 9 10 11 12 13 14 15 16 17", "8 9 10 11 12 13")]
	public void StartLaysOutTheLevel (int level, int weapon, string spawn, string spawners, string doors)
	{
		// timeScale 0 and headShotCounter 2 are set before Build so the last asserts show that
		// starting the level resets both.
		Time.timeScale = 0;
		EnemiesCount.headShotCounter = 2;
		Example.Build (level, weapon);
		Assert.Equal (spawn, Active (game.spawnPointsPlayer));
		Assert.Equal (spawners, Active (game.EnemiesSpawn));
		Assert.Equal (doors, Active (game.DoorsCollider));
		Assert.Equal (weapon != 2, game.left.activeSelf && game.right.activeSelf);
		Assert.Equal ("/4", Example.Text (game.totalEnemies));
		Assert.Equal (level == 13, game.headShot.activeSelf);
		// Level 13 has 13 % 3 == 1, so headshots are on with HeadShoot 2 and "/2" is shown; on
		// level 3 the text is never set and stays null.
		Assert.Equal (level == 13 ? "/2" : null, Example.Text (game.HeadshotEneTotal));
		Assert.Equal (0, EnemiesCount.headShotCounter);
		Assert.False (GameObject.FindWithTag ("lifebar").transform.GetChild (0).gameObject.activeSelf);
		Assert.False (GameObject.Find ("MainMusic"));
		Assert.False (SoundManager.Instance.musicPlaying);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void HudShowsKillsHeadshotsAndHealth ()
	{
		Play (4, "kills 2", "headshots 1", "health 150", "frames 1");
		Assert.Equal ("2", Example.Text (game.EnemiesKilled));
		Assert.Equal ("1", Example.Text (game.HeadShotEneKilled));
		// Health 150 lies halfway between the empty 100 and the full 200, so the bar fills 0.5.
		Assert.Equal (0.5f, game.healthbar.GetComponent<Image> ().fillAmount);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void TimedLevelCountsDownToTimeOver (bool isMusic)
	{
		// Level 5 has 5 % 3 == 2, so it is timed, with Time 60 + 5 = 65 seconds.
		Play (5);
		GameManager.Instance.isMusic = isMusic;
		Assert.True (game.timebg.activeSelf);
		Do ("frames 2");
		Assert.Equal ("01 : 04", Example.Text (game.time));
		Do ("frames 3200");
		Assert.True (game.loseDialog.gameObject.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (isMusic, SoundManager.Instance.musicPlaying);
	}

	[Fact]
	public void UntimedLevelNeverTimesOut ()
	{
		// 4000 frames are 80 seconds, longer than level 3's Time of 63, yet nothing times out.
		Play (3, "frames 4000");
		Assert.False (game.timebg.activeSelf);
		Assert.Equal ("01 : 10", Example.Text (game.time));
		Assert.False (game.loseDialog.gameObject.activeSelf);
	}

	[Fact]
	public void PauseAndResume ()
	{
		Play (3, "PauseGame");
		Assert.Equal (0, Time.timeScale);
		Assert.True (game.pauseDialog.gameObject.activeSelf);
		Assert.Equal ("Interstitial:Pause", Ads ());
		Do ("ResumeGame");
		Assert.Equal (1, Time.timeScale);
		Assert.False (game.pauseDialog.gameObject.activeSelf);
		// Resuming does not restart the music that Start stopped.
		Assert.False (SoundManager.Instance.musicPlaying);
	}

	[Theory]
	[InlineData ("moveToSelection", 5, "LevelSelection", 5, 1)]
	[InlineData ("moveToHome", 5, "LevelSelection", 5, 1)]
	[InlineData ("replay true", 5, "GamePlay", 4, 1)]
	[InlineData ("replay false", 5, "GamePlay", 5, 1)]
	[InlineData ("moveToNextLevel", 10, "MissionSelection", 10, 1)]
	[InlineData ("moveToNextLevel", 11, "SelectionScene", 11, 1)]
	[InlineData ("Replay", 5, "GamePlay", 5, 0)]
	[InlineData ("NextLevel", 5, "LevelSelection", 5, 0)]
	[InlineData ("Home", 5, "MainMenu", 5, 0)]
	public void NavigationLoadsTheScene (string button, int level, string scene, int savedLevel, float timeScale)
	{
		// PauseGame sets timeScale to 0 first, so the last column shows which buttons restore it
		// to 1.
		Play (level, "PauseGame");
		int loads = Application.levelLoads;
		Do (button);
		Assert.Equal (loads + 1, Application.levelLoads);
		Assert.Equal (scene, Application.loadedLevelName);
		Assert.Equal (savedLevel, PlayerPrefs.GetInt ("currentLevel"));
		Assert.Equal (timeScale, Time.timeScale);
	}

	[Fact]
	public void WinRewardsOnceAdvancesAndAlternatesAds ()
	{
		PlayerPrefsX.SetBool ("Level2Locked", true);
		// Level 0 needs 4 kills; 60 frames (1.2 s) are too few for the win dialog, and 260 frames
		// in all are enough.
		Play (0, "kills 4", "frames 60");
		Assert.False (game.winDialog.gameObject.activeSelf);
		Assert.False (game.arrow1.activeSelf);
		Do ("frames 200");
		Assert.True (game.winDialog.gameObject.activeSelf);
		Assert.Equal ("100", Example.Text (game.rewardcoins));
		Assert.Equal (50, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("lives"));
		Assert.Equal (100, PlayerPrefs.GetInt ("levelbonus"));
		Assert.False (PlayerPrefsX.GetBool ("Level2Locked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("currentLevel"));
		Assert.Equal ("Interstitial:Success", Ads ());
		Assert.Contains ("Success", RALNELOR.Instance.events);

		Play (1, "kills 4", "headshots 2", "frames 100");
		// Levelbonus adds up across wins: 100 for level 0 plus 100 + 10 * 1 for level 1 gives 210.
		Assert.Equal (210, PlayerPrefs.GetInt ("levelbonus"));
		// After the interstitial of the first win, the second win shows a cross promotion instead.
		Assert.Equal ("CrossPromotion:Success", Ads ());

		PlayerPrefsX.SetBool ("REMOVEADS_PURCHASED", true);
		Play (3, "kills 4", "frames 100");
		Assert.True (game.winDialog.gameObject.activeSelf);
		Assert.Equal ("", Ads ());
	}

	[Fact]
	public void LossOpensTheLoseDialogOncePerDeath ()
	{
		// Health 100 is an empty bar. Over 50 frames the "Failed" event is logged only once, so
		// the loss fires once.
		Play (0, "health 100", "frames 50");
		Assert.True (game.loseDialog.gameObject.activeSelf);
		Assert.Equal ("Interstitial:Fail", Ads ());
		Assert.Single (RALNELOR.Instance.events, "Failed");
		Play (0, "health 90", "frames 5");
		Assert.Equal ("CrossPromotion:Fail", Ads ());
	}

	[Fact]
	public void TooFewHeadshotsLoses ()
	{
		// Level 1 needs 2 headshots, so 4 kills with 1 headshot fail and raise FAILCOUNTER.
		Play (1, "kills 4", "headshots 1", "frames 100");
		Assert.True (game.loseDialog.gameObject.activeSelf);
		Assert.False (game.winDialog.gameObject.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("FAILCOUNTER"));
		// A revive does not bring the headshots back: the level fails once more, and only once.
		Do ("ReviveVideo", "frames 10");
		Assert.True (game.loseDialog.gameObject.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("FAILCOUNTER"));
	}

	[Fact]
	public void ReviveVideoBringsThePlayerBack ()
	{
		Play (0, "health 100", "frames 2");
		Assert.True (game.loseDialog.gameObject.activeSelf);
		// RALNELOR reports the video watched one frame after it is asked for, and GameManager's
		// handler then restores 200 health and calls watchvideosuccess.
		Do ("ReviveVideo", "frames 1");
		Assert.Equal (200, FPSPlayer.playerhealth);
		Assert.False (game.loseDialog.gameObject.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Do ("frames 50");
		Assert.False (game.loseDialog.gameObject.activeSelf);
		Do ("health 100", "frames 2");
		Assert.True (game.loseDialog.gameObject.activeSelf);
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	[InlineData (4)]
	[InlineData (5)]
	public void DealDialogOpensAndAllClose (int deal)
	{
		Play (0, "Deal" + deal + "OpenDialog");
		GameObject[] dialogs = { shop.confromDialogDeal1, shop.confromDialogDeal2, shop.confromDialogDeal3, shop.confromDialogDeal4, shop.confromDialogDeal5 };
		// Deal N opens only the dialog at index N - 1.
		Assert.Equal ((deal - 1).ToString (), Active (dialogs));
		Assert.False (shop.orgPanel.activeSelf);
		Do ("DealsOpenDialogClose");
		Assert.Equal ("", Active (dialogs));
		Assert.True (shop.orgPanel.activeSelf);
	}

	[Theory]
	[InlineData ("NextLevel", true)]
	[InlineData ("Home", false)]
	public void StoreCloseShowsTheLevelSelectionInLevelSelection (string first, bool levelSelection)
	{
		// NextLevel loads LevelSelection and Home loads MainMenu; storeClose then shows child 1 or
		// child 2 of levelSelCanvas to match.
		Play (0, first, "storeClose");
		Assert.True (shop.lifeobjCanvas.activeSelf);
		Assert.False (shop.storeCanvas.activeSelf);
		Transform canvas = GameObject.FindWithTag ("levelSelCanvas").transform;
		Assert.Equal (levelSelection, canvas.GetChild (1).gameObject.activeSelf);
		Assert.Equal (!levelSelection, canvas.GetChild (2).gameObject.activeSelf);
	}

	[Fact]
	public void UnpaidPurchaseGrantsNothing ()
	{
		// answerPaid is false, so every buy below fails and no coins, lives or no-ads flag are
		// saved.
		Play (0, "Deal5OpenDialog", "Deal5Buy");
		Assert.False (shop.confromDialogDeal5.activeSelf);
		Assert.False (shop.orgPanel.activeSelf);
		Do ("Deal1Buy", "Deal4Buy", "frames 1");
		Assert.True (shop.orgPanel.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("lives"));
		Assert.False (PlayerPrefsX.GetBool ("REMOVEADS_PURCHASED"));
	}

	[Fact]
	public void PaidPurchasesGrantCoinsNoAdsAndLives ()
	{
		Play (0);
		StoreController.answerPaid = true;
		// All five purchases are paid, so coins reach 500 + 1500 + 5000 = 7000 and lives reach 5.
		Do ("Deal1Buy", "Deal2Buy", "Deal3Buy", "Deal4Buy", "Deal5Buy");
		IAPManager iap = IAPManager.Instance;
		Assert.Equal (iap.coinsBundle1 + iap.coinsBundle2 + iap.coinsBundle3, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (iap.fillLives, PlayerPrefs.GetInt ("lives"));
		Do ("PauseGame");
		// The saved no-ads flag suppresses the pause interstitial.
		Assert.Equal ("", Ads ());
	}

	[Fact]
	public void BillboardFacesItsCamera ()
	{
		Play (0, "frames 1");
		// The billboard sits at the origin, and the main camera sits at (0, 10, -10). LookAt with
		// dx 0, dy 10, dz -10 gives x = -45, wrapped to 315, and y = atan2(0, -10) = 180.
		Assert.Equal ("(315.0, 180.0, 0.0)", Example.billboard.transform.eulerAngles.ToString ());
		Camera camera = new GameObject ("camera").AddComponent<Camera> ();
		camera.transform.position = new Vector3 (10, 0, 0);
		Billboard billboard = new GameObject ("billboard").AddComponent<Billboard> ();
		billboard.cameraToFace = camera;
		Do ("frames 1");
		// A camera at (10, 0, 0) gives dy 0, so x is 0, and y = atan2(10, 0) = 90.
		Assert.Equal ("(0.0, 90.0, 0.0)", billboard.transform.eulerAngles.ToString ());
	}

	[Fact]
	public void RotateTurnsBySpeedEachFrame ()
	{
		Play (0, "frames 3");
		// The turn does not scale with deltaTime: three frames at speed 5 give z = 15.
		Assert.Equal (3 * Example.rotator.speed, Example.rotator.transform.eulerAngles.z);
	}
}
