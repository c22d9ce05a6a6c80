/// <summary>
/// One level's settings. Time is the countdown in seconds when isEnableTime is set.
/// </summary>
[System.Serializable]
public class Level
{
	public int NumOfEnemies;
	public bool isHeadShootEnable;
	public int HeadShoot;
	public bool isEnableTime;
	public float Time;
	public int CoinsOnComplete;
}
