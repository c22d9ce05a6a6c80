/// <summary>
/// The weapon chosen before the level.
/// </summary>
public class SelectionScene
{
	public static int WeaponCounter;
}
