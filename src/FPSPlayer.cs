/// <summary>
/// The player's health. The HUD shows 100 as an empty bar and fullHealth as a full one.
/// </summary>
public class FPSPlayer
{
	public const float fullHealth = 200;
	public static float playerhealth = fullHealth;
}
