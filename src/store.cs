/*
 * Runs the store screen: opening a deal swaps the main panel for that deal's confirm dialog, and
 * buying calls the matching IAPManager purchase, closes the dialog and brings the panel back.
 * storeClose hides the store and shows the life canvas again.
 */
using UnityEngine;
using System.Collections;

public class store : MonoBehaviour
{

	public GameObject lifeobjCanvas;
	public GameObject storeCanvas;

	public GameObject orgPanel;
	
	public GameObject confromDialogDeal1;
	public GameObject confromDialogDeal2;
	public GameObject confromDialogDeal3;
	public GameObject confromDialogDeal4;
	public GameObject confromDialogDeal5;
	
	public GameObject successfullyPurchased;
	
	void Awake()
	{
		// Keeps the store alive across scene loads, so storeClose checks which scene is current
		// before touching scene objects.
		DontDestroyOnLoad (gameObject);			
	}
	
	void Start()
	{
	
	}
	
	void Update()
	{

	}
	
	public void storeClose()
	{
		lifeobjCanvas.SetActive (true);
		storeCanvas.SetActive (false);
		// Only the level selection scene has a levelSelCanvas; children 1 and 2 are picked by
		// index, so reordering that canvas changes what is shown.
		if (Application.loadedLevelName == "LevelSelection")
		{
			GameObject.FindWithTag ("levelSelCanvas").transform.GetChild (1).gameObject.SetActive (true);
			GameObject.FindWithTag ("levelSelCanvas").transform.GetChild (2).gameObject.SetActive (false);
		}
	}
	
	///////////////////////
	////store functions////
	///////////////////////
	
	public void Deal1OpenDialog()
	{
		// Each DealNOpenDialog hides the main panel and shows only its own dialog;
		// DealsOpenDialogClose undoes any of them.
		orgPanel.SetActive(false);
		confromDialogDeal1.SetActive(true);
	}
	public void Deal2OpenDialog()
	{
		orgPanel.SetActive(false);
		confromDialogDeal2.SetActive(true);
	}
	public void Deal3OpenDialog()
	{
		orgPanel.SetActive(false);
		confromDialogDeal3.SetActive(true);
	}	
	public void Deal4OpenDialog()
	{
		orgPanel.SetActive(false);
		confromDialogDeal4.SetActive(true);
	}
	public void Deal5OpenDialog()
	{
		orgPanel.SetActive(false);
		confromDialogDeal5.SetActive(true);
	}
	public void DealsOpenDialogClose()
	{
		orgPanel.SetActive(true);
		confromDialogDeal1.SetActive(false);
		confromDialogDeal2.SetActive(false);
		confromDialogDeal3.SetActive(false);
		confromDialogDeal4.SetActive(false);
		confromDialogDeal5.SetActive(false);
	}
	
	/// <summary>
	/// Deals 1 to 3 buy coin bundles, deal 4 removes ads and deal 5 refills lives.
	/// </summary>
	public void Deal1Buy()
	{
		IAPManager.Instance.BuyCoinsBundle1 ();
		confromDialogDeal1.SetActive (false);
		// The coroutine is started by its name string, so renaming afterSuccess breaks this call.
		StartCoroutine ("afterSuccess");
	}
	public void Deal2Buy()
	{
		IAPManager.Instance.BuyCoinsBundle2 ();
		confromDialogDeal2.SetActive (false);
		StartCoroutine ("afterSuccess");
	}
	public void Deal3Buy()
	{
		IAPManager.Instance.BuyCoinsBundle3 ();
		confromDialogDeal3.SetActive (false);
		StartCoroutine ("afterSuccess");
	}	
	public void Deal4Buy()
	{
		IAPManager.Instance.BuyNoAds ();
		confromDialogDeal4.SetActive (false);
		StartCoroutine ("afterSuccess");
	}
	public void Deal5Buy()
	{
		IAPManager.Instance.BuyFillLives ();
		confromDialogDeal5.SetActive (false);
		StartCoroutine ("afterSuccess");
	}
	
	IEnumerator afterSuccess()
	{
		// Yields once before showing orgPanel again.
		yield return new WaitForSeconds (0);
		orgPanel.SetActive(true);				
	}

	public void dailyrewadvideo()
	{
	}
	
	
}
