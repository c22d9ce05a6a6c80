/// <summary>
/// The kills and headshots of the level being played, counted by the enemies.
/// </summary>
public class EnemiesCount
{
	public static int EnemiesCounter;
	public static int headShotCounter;
}
