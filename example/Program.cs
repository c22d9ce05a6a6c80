// The start: does Unity's part. It builds one scene as a Unity scene file would, runs Awake and
// Start, then takes one command a line from standard input and prints what the screen shows after
// each. Usage: dotnet run --project example -- LEVEL WEAPON
using System;
using System.Linq;
using System.Reflection;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	public static CustomContoller controller;
	public static store shop;
	public static Billboard billboard;
	public static rotate rotator;
	static GameObject[] extras;

	public static void Main (string[] args)
	{
		Build (int.Parse (args[0]), int.Parse (args[1]));
		Console.WriteLine ("start: " + Status ());
		for (string line; (line = Console.ReadLine ()) != null;) {
			Do (line);
			Console.WriteLine (line + ": " + Status ());
		}
	}

	static T Add<T> (string name, string tag = "Untagged") where T : Component, new()
	{
		return new GameObject (name) { tag = tag }.AddComponent<T> ();
	}

	static GameObject Child (GameObject parent, string name)
	{
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// The scene, with the saved "currentLevel" at level and the chosen weapon.
	/// </summary>
	public static void Build (int level, int weapon)
	{
		Host.Reset ();
		Application.scenes = new[] { "MainMenu", "LevelSelection", "GamePlay", "SelectionScene", "MissionSelection" };
		Application.LoadLevel ("GamePlay");
		PlayerPrefs.SetInt ("currentLevel", level);
		SelectionScene.WeaponCounter = weapon;
		FPSPlayer.playerhealth = FPSPlayer.fullHealth;
		Add<GameManager> ("GameManager").TotalLevels = 30;
		LevelManager levels = Add<LevelManager> ("LevelManager");
		for (int i = 0; i < 30; i++) {
			levels.levels.Add (new Level { NumOfEnemies = 4, isHeadShootEnable = i % 3 == 1, HeadShoot = 2, isEnableTime = i % 3 == 2, Time = 60 + i, CoinsOnComplete = 100 + 10 * i });
		}
		// The menu's music is still playing when the level loads.
		Add<SoundManager> ("SoundManager").playMusic ();
		Add<RALNELOR> ("RALNELOR");
		Add<IAPManager> ("IAPManager");
		GameObject lifebar = new GameObject ("lifebar") { tag = "lifebar" };
		GameObject levelSelCanvas = new GameObject ("levelSelCanvas") { tag = "levelSelCanvas" };
		extras = new[] { Child (lifebar, "lifebarChild"), new GameObject ("MainMusic"), Child (levelSelCanvas, "levelSel0"), Child (levelSelCanvas, "levelSel1"), Child (levelSelCanvas, "levelSel2") };
		extras[3].SetActive (false);
		controller = Wire (Add<CustomContoller> ("CustomContoller"), "arrow1", "arrow2", "arrow3", "arrow4");
		shop = Wire (Add<store> ("store"), "storeCanvas", "orgPanel");
		Add<Camera> ("Main Camera", "MainCamera").transform.position = new Vector3 (0, 10, -10);
		billboard = Add<Billboard> ("Billboard");
		rotator = Add<rotate> ("rotate");
		rotator.speed = 5;
		Host.Wake ();
	}

	/// <summary>
	/// Fills the script's object fields as a scene file would: each gets an object of its name,
	/// inactive but for those named shown.
	/// </summary>
	static T Wire<T> (T script, params string[] shown)
	{
		foreach (FieldInfo f in typeof(T).GetFields ()) {
			if (f.FieldType == typeof(GameObject[])) {
				int count = f.Name == "spawnPointsPlayer" ? 4 : f.Name == "EnemiesSpawn" ? 18 : f.Name == "DoorsCollider" ? 14 : 0;
				f.SetValue (script, Enumerable.Range (0, count).Select (i => Make (f.Name + i, false)).ToArray ());
			} else if (f.FieldType == typeof(GameObject)) {
				f.SetValue (script, Make (f.Name, shown.Contains (f.Name)));
			} else if (f.FieldType == typeof(Text) || f.FieldType == typeof(Image)) {
				f.SetValue (script, Make (f.Name, false).GetComponent (f.FieldType));
			}
		}
		return script;
	}

	static GameObject Make (string name, bool active)
	{
		GameObject g = new GameObject (name);
		g.AddComponent<Text> ();
		g.AddComponent<Image> ();
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// frames N, kills N, headshots N, health H, or a public method of CustomContoller or store,
	/// with its argument if it takes one, called as its button would.
	/// </summary>
	public static void Do (string line)
	{
		string[] words = line.Split (' ');
		switch (words[0]) {
		case "frames":
			for (int i = int.Parse (words[1]); i > 0; i--) {
				Host.Frame (0.02f);
			}
			break;
		case "kills":
			EnemiesCount.EnemiesCounter = int.Parse (words[1]);
			break;
		case "headshots":
			EnemiesCount.headShotCounter = int.Parse (words[1]);
			break;
		case "health":
			FPSPlayer.playerhealth = float.Parse (words[1]);
			break;
		default:
			MonoBehaviour target = typeof(CustomContoller).GetMethod (words[0]) != null ? controller : shop;
			MethodInfo m = target.GetType ().GetMethod (words[0]);
			if (m == null) {
				Console.Error.WriteLine ("unknown command: " + line);
				return;
			}
			m.Invoke (target, m.GetParameters ().Select (p => Convert.ChangeType (words[1], p.ParameterType)).ToArray ());
			break;
		}
	}

	public static string Text (GameObject g)
	{
		return g.GetComponent<Text> ().text;
	}

	/// <summary>
	/// The names of the script's objects that are active; an array's by index.
	/// </summary>
	static string Active (object script)
	{
		return string.Concat (script.GetType ().GetFields ().Select (f => f.GetValue (script) switch {
			GameObject[] a => a.Any (g => g.activeSelf) ? " " + f.Name + "[" + string.Join (",", Enumerable.Range (0, a.Length).Where (i => a[i].activeSelf)) + "]" : "",
			GameObject g => g.activeSelf ? " " + f.Name : "",
			Image c => c.gameObject.activeSelf ? " " + f.Name : "",
			_ => ""
		}));
	}

	/// <summary>
	/// One line of what the screen shows.
	/// </summary>
	public static string Status ()
	{
		CustomContoller c = controller;
		return "time " + Text (c.time) + " | kills " + Text (c.EnemiesKilled) + Text (c.totalEnemies)
		+ " | headshots " + Text (c.HeadShotEneKilled) + Text (c.HeadshotEneTotal)
		+ " | health " + c.healthbar.GetComponent<Image> ().fillAmount + " | reward " + Text (c.rewardcoins)
		+ " | timeScale " + Time.timeScale + " | music " + SoundManager.Instance.musicPlaying
		+ " | scene " + Application.loadedLevelName + " (" + Application.levelLoads + " loads) | level " + PlayerPrefs.GetInt ("currentLevel")
		+ " | coins " + PlayerPrefs.GetInt ("coins") + " | lives " + PlayerPrefs.GetInt ("lives")
		+ " | ads " + string.Join (",", RALNELOR.Instance.ads)
		+ " | on" + Active (c) + Active (shop) + string.Concat (extras.Where (g => g && g.activeSelf).Select (g => " " + g.name))
		+ " | billboard " + billboard.transform.eulerAngles + " | rotate " + rotator.transform.eulerAngles.z;
	}
}
