// Stand-in for the ad and analytics service: it shows no ad and sends nothing, but keeps what was
// asked. A rewarded video is reported watched one frame after it is asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;

public class RALNELOR : PersistentSingleton<RALNELOR>
{
	public readonly List<string> ads = new List<string> ();
	public readonly List<string> events = new List<string> ();
	public event Action RewardedVideoWatched;

	public void ShowInterstitial (string placement)
	{
		ads.Add ("Interstitial:" + placement);
	}

	public void ShowCrossPromotion (string placement)
	{
		ads.Add ("CrossPromotion:" + placement);
	}

	public void LogEvent (string name)
	{
		events.Add (name);
	}

	public void ShowRewardBasedVideo ()
	{
		ads.Add ("RewardedVideo");
		StartCoroutine ("ReportWatched");
	}

	IEnumerator ReportWatched ()
	{
		yield return null;
		RewardedVideoWatched?.Invoke ();
	}
}
