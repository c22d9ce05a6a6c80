using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds every level's settings, filled in the scene, and picks the one being played.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public static LevelManager Instance;
	public List<Level> levels = new List<Level> ();
	[HideInInspector]public int levelNumber;
	[HideInInspector]public Level currentLevel;

	void Awake ()
	{
		Instance = this;
		levelNumber = GameManager.Instance.currentLevel;
		currentLevel = levels[levelNumber];
	}
}
