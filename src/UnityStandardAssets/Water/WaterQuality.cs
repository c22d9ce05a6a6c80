/*
 * Numeric order runs Low 0 to High 2, so comparisons follow quality.
 */
namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0
    }
}
