// Stand-in for the Google Mobile Ads plugin's types that src/GoogleMobileAds names: empty, only so
// that the plugin's interfaces compile. Nothing implements those interfaces.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class AdFailedToLoadEventArgs
	{
	}

	public class CustomNativeEventArgs
	{
	}
}
