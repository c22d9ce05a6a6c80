/*
 * Grants in-app purchases. Each Buy method asks StoreController.InitiatePurchase for one product
 * id and, only when that returns true, adds coins or lives through GameManager or sets the saved
 * REMOVEADS_PURCHASED flag. Instance is set in Awake, so it can be used only after Host.Wake has
 * run.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store's purchases. Each asks the billing service for its product and grants it only when it
/// is paid.
/// </summary>
public class IAPManager : MonoBehaviour
{
	public static IAPManager Instance;
	/// <summary>
	/// The bundle sizes are public, so PaidPurchasesGrantCoinsNoAdsAndLives reads them back instead
	/// of repeating 500, 1500 and 5000.
	/// </summary>
	public int coinsBundle1 = 500;
	public int coinsBundle2 = 1500;
	public int coinsBundle3 = 5000;
	public int fillLives = 5;

	void Awake ()
	{
		Instance = this;
	}

	public void BuyCoinsBundle1 ()
	{
		if (StoreController.InitiatePurchase ("coinsbundle1")) {
			GameManager.Instance.SetCoin (coinsBundle1, true);
		}
	}

	public void BuyCoinsBundle2 ()
	{
		if (StoreController.InitiatePurchase ("coinsbundle2")) {
			GameManager.Instance.SetCoin (coinsBundle2, true);
		}
	}

	public void BuyCoinsBundle3 ()
	{
		if (StoreController.InitiatePurchase ("coinsbundle3")) {
			GameManager.Instance.SetCoin (coinsBundle3, true);
		}
	}

	public void BuyNoAds ()
	{
		if (StoreController.InitiatePurchase ("noads")) {
			PlayerPrefsX.SetBool ("REMOVEADS_PURCHASED", true);
		}
	}

	public void BuyFillLives ()
	{
		if (StoreController.InitiatePurchase ("filllives")) {
			GameManager.Instance.giveLife (fillLives);
		}
	}
}
