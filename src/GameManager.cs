using UnityEngine;
using MoreMountains.Tools;

/// <summary>
/// Keeps the settings and the player's progress across scenes. Lives, coins and the level being
/// played are saved in PlayerPrefs.
/// </summary>
public class GameManager : PersistentSingleton<GameManager>
{
	public enum RewardvideoType
	{
		Life
	}

	public bool isMusic = true;
	public int TotalLevels;
	public RewardvideoType rewardvideoType;

	/// <summary>
	/// The index of the level being played, as saved under "currentLevel".
	/// </summary>
	public int currentLevel {
		get { return PlayerPrefs.GetInt ("currentLevel"); }
	}

	void Awake ()
	{
		RALNELOR.Instance.RewardedVideoWatched += rewardedVideoWatched;
	}

	public void giveLife (int lives)
	{
		PlayerPrefs.SetInt ("lives", PlayerPrefs.GetInt ("lives") + lives);
	}

	/// <summary>
	/// Adds the coins when add is true, and spends them when it is false.
	/// </summary>
	public void SetCoin (int coins, bool add)
	{
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + (add ? coins : -coins));
	}

	/// <summary>
	/// A watched revive video brings the player back at full health and lets the level go on.
	/// </summary>
	void rewardedVideoWatched ()
	{
		if (rewardvideoType == RewardvideoType.Life) {
			FPSPlayer.playerhealth = FPSPlayer.fullHealth;
			FindObjectOfType<CustomContoller> ().watchvideosuccess ();
		}
	}
}
