/*
 * Runs a shop screen where in-game currency buys weapons, ammunition, characters and boosts, and
 * real-money currency packs go through the Soomla store. Panel buttons switch between four icon
 * bars and their item groups. Purchase handlers check the shared GameCurrency balance, then update
 * per-item state, bullet counts or Preferences counters, and show a dialog. Bullet counts persist
 * in PlayerPrefs through WeaponItemBO. Every ammunition change is followed by SetBulletsInventry,
 * which recomputes the next pack price from the stored count and refreshes the labels.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Soomla.Store;
using Soomla;
using Opsive.ThirdPersonController;
using System.Collections;


/// <summary>
/// Store item for one weapon's ammunition, keeping its bullet count in PlayerPrefs under the
/// inherited preferenceKey plus the suffix "Bullets".
/// </summary>
[System.Serializable]
public class WeaponItemBO : StoreItemBO
{
	private int bullets;

	/// <summary>
	/// Cap on the total bullets stored for this weapon.
	/// </summary>
	public ItemPickup  Weapon ;
	//bullets cont
	public int MaxLimit;
	/// <summary>
	/// Most bullets sold in one purchase.
	/// </summary>
	public int MaxPackLimit;
	/// <summary>
	/// Cost of one bullet; it also divides itemPrice in onBulletClick, so it must be nonzero.
	/// </summary>
	public int perUnitPrice;
	public Text PriceText;
	public Text MaxLimitText;
	public Text PurchaseLimitText;

	/// <summary>
	/// Overwrites the stored count rather than adding to it, so callers pass the old count plus the
	/// amount bought.
	/// </summary>
	public void setBullets (int bullets)
	{

	
		PlayerPrefs.SetInt (preferenceKey + "Bullets", bullets);
	}

	/// <summary>
	/// Returns 0 when nothing has been stored for this weapon yet.
	/// </summary>
	public int getBullets ()
	{

		return PlayerPrefs.GetInt (preferenceKey + "Bullets", 0);
	}
}


/// <summary>
/// Drives the store UI and purchases; the inAppItems and Bullets array indices must line up with
/// the fixed indices in the click handlers.
/// </summary>
public class StoreManager : MonoBehaviour {
  

	//PURCHASE
	//Sub-panel of store

	public GameObject gunsIconBar;
	public GameObject shieldIconBar;
	public GameObject bucksIconBar;
	public GameObject upgradsIconBar;
    //----------

    public GameObject[] guns;
	public GameObject[] shield;
	public GameObject[] bucks;
	public GameObject[] Upgrads;

    public StoreItemBO[] inAppItems;
    public WeaponItemBO[] Bullets;

	public Text TotalCurrency;


	public GameObject purchaseSucessDilog;
	public GameObject NotEnoughDilog;


	// Use this for initialization
	void Start () {
       // The "00" format pads to two digits, so a balance of 5 shows as "05".
       TotalCurrency.text = string.Format("{0:00}", GameCurrency.Instance.Currency);
        Debug.Log("Current value of currency"+ GameCurrency.Instance.Currency);
       // Prices the first weapon's ammunition so its labels are filled before any item is
       // selected.
       SetBulletsInventry(0);
		// The app-start ad shows unless the stored "jetfighter_remove_ads" flag is true.
		if(!PlayerPrefsX.GetBool("jetfighter_remove_ads"))
			ConsoliAds.Instance.ShowAd(AdType.APP_START);
	}

	// Update is called once per frame
	void Update () {

		// The balance is refreshed every frame so it stays current however a purchase changed it.
		TotalCurrency.text = string.Format("{0:00}", GameCurrency.Instance.Currency);

	}

	public void GunsIcon(){   //icon for current Weapon
		// The hard-coded loop bound needs at least five guns entries; the first entry is then
		// shown as the default.
		for(int i = 0; i <=4; i++){
			guns[i].SetActive(false);
		}
		guns[0].SetActive(true);
		gunsIconBar.SetActive(true);
		shieldIconBar.SetActive(false);
		bucksIconBar.SetActive(false);
		upgradsIconBar.SetActive(false);
	}

	public void ShieldIcon(){    
		// The loop needs at least three shield entries.
		for(int i = 0; i <=2; i++){
			shield[i].SetActive(false);
		}
		shield[0].SetActive(true);
		gunsIconBar.SetActive(false);
		shieldIconBar.SetActive(true);
		upgradsIconBar.SetActive(false);
		bucksIconBar.SetActive(false);
	}

	public void BucksIcon(){    
		// The loop needs at least five bucks entries.
		for(int i = 0; i <=4; i++){
			bucks[i].SetActive(false);
		}
		bucks[0].SetActive(true);
		gunsIconBar.SetActive(false);
		shieldIconBar.SetActive(false);
		upgradsIconBar.SetActive(false);
		bucksIconBar.SetActive(true);
	}

	public void UpgradsIcon(){

		// The loop needs at least four Upgrads entries.
		for(int i = 0; i <=3; i++){
			Upgrads[i].SetActive(false);
		}
		Upgrads[0].SetActive(true);
		gunsIconBar.SetActive(false);
		shieldIconBar.SetActive(false);
		bucksIconBar.SetActive(false);
		upgradsIconBar.SetActive(true);
	}


	/// <summary>
	/// Hides every item panel and then shows only panel i.
	/// </summary>
	public void DisplayItem(int i){

		
		for (int j = 0; j < inAppItems.Length; j++) {

			inAppItems [j].itemImage.gameObject.SetActive (false);
		}
       
		// A false item state means the item is already owned, so its buy button is hidden.
		if(!inAppItems[i].getitemstate()){
			inAppItems [i].itemImage.transform.Find ("Button").gameObject.SetActive (false);
		}
		inAppItems[i].itemImage.gameObject.SetActive(true);

		// Indices 0 to 4 are weapons whose ammunition shares the same index in Bullets, so their
		// ammo price is refreshed too.
		if(i < 5){
			SetBulletsInventry (i);
		}
	}


	/// <summary>
	/// Sets the next ammunition pack to the smaller of the remaining room and MaxPackLimit, and
	/// prices it. Example: MaxLimit 100, stored 70, MaxPackLimit 20 gives room 30, so the pack is
	/// 20 and costs perUnitPrice × 20. With 90 stored the room is 10, so the pack is 10.
	/// </summary>
	public void SetBulletsInventry(int i){

		int bulCount = Bullets [i].getBullets ();
		int maxLimit = Bullets [i].MaxLimit;

		if (bulCount < maxLimit) {

			int limit = maxLimit - bulCount;
             Debug.Log("Limit   "+limit);
			if (limit > Bullets [i].MaxPackLimit) {


				
				Bullets [i].itemPrice = Bullets [i].perUnitPrice * Bullets [i].MaxPackLimit;

               Debug.Log("PurchaseLimit  "+ Bullets [i].MaxPackLimit);
				Bullets [i].PurchaseLimitText.text = Bullets [i].MaxPackLimit.ToString ();
			} else {


				
				Bullets [i].itemPrice = Bullets [i].perUnitPrice * limit;

                Debug.Log("PurchaseLimit  "+ limit);
				Bullets [i].PurchaseLimitText.text = limit.ToString ();
			}
		} else {
			Bullets [i].PurchaseLimitText.text = 0.ToString ();
			Bullets [i].itemPrice = 0;

		}
        Bullets[i].PriceText.text = Bullets[i].itemPrice.ToString();
		// Shows the stored count against the cap, for example "70 / 100".
		Bullets [i].MaxLimitText.text = bulCount + " / " + Bullets [i].MaxLimit.ToString ();


	}

    private void hideBuyButton(GameObject item) {

       //hide the buy button
        item.transform.Find("Button").gameObject.SetActive(false);
    }
//set bullets counter after buying guns
	public void onBulletClick(GameObject item){

		switch (item.name) {

		

		case "Pistol1Bullets":

			if (GameCurrency.Instance.Currency >= Bullets [0].itemPrice) {
					
				// Bullets added equal price divided by unit price, which recovers the pack size.
				// Example: price 100 at 5 per bullet adds 20. A full weapon has price 0, so it
				// passes the balance check, adds nothing and shows no success dialog.
				Bullets [0].setBullets (Bullets [0].getBullets ()+ ((int)Bullets [0].itemPrice / Bullets [0].perUnitPrice));				
			
				
					GameCurrency.Instance.Currency = -(int)(Bullets [0].itemPrice);
					if (Bullets [0].itemPrice > 0) {
						StartCoroutine (showPurchaseSuccessDialog ());
					}
			} else {
                    showNotEnoughCoinsDialog ();
			}
			// Re-pricing after every attempt keeps the next pack within the remaining room.
			SetBulletsInventry (0);
			break;

		case "Pistol2Bullets":

			if (GameCurrency.Instance.Currency >= Bullets [1].itemPrice) {


				Bullets [1].setBullets (Bullets [1].getBullets () + ((int)Bullets [1].itemPrice / Bullets [1].perUnitPrice));				

			

					GameCurrency.Instance.Currency = -(int)Bullets [1].itemPrice;
					if (Bullets [1].itemPrice > 0) {
						StartCoroutine (showPurchaseSuccessDialog ());
					}
			} else {
					showNotEnoughCoinsDialog ();
			}
			SetBulletsInventry (1);
			break;


		case "Pistol3Bullets":

			if (GameCurrency.Instance.Currency >= Bullets [2].itemPrice) {


				Bullets [2].setBullets ((Bullets [2].getBullets () + (int)(Bullets [2].itemPrice/Bullets[2].perUnitPrice)));
				

			
					GameCurrency.Instance.Currency = -(int)Bullets [2].itemPrice;
					if (Bullets [2].itemPrice > 0) {
						StartCoroutine (showPurchaseSuccessDialog ());
					}
			} else {
					showNotEnoughCoinsDialog ();
			}
			SetBulletsInventry (2);


			break;


		case "Pistol4Bullets":

			if (GameCurrency.Instance.Currency >= Bullets [3].itemPrice) {

			
				Bullets [3].setBullets (Bullets [3].getBullets () + ((int)Bullets [3].itemPrice/Bullets[3].perUnitPrice));
				
				
					GameCurrency.Instance.Currency = -(int)Bullets [3].itemPrice;
					if (Bullets [3].itemPrice > 0) {
						StartCoroutine (showPurchaseSuccessDialog ());
					}
			} else {
					showNotEnoughCoinsDialog ();
			}
			SetBulletsInventry (3);

			
			break;
			
		case "Pistol5Bullets":
			if (GameCurrency.Instance.Currency >= Bullets [4].itemPrice) {

				
				Bullets [4].setBullets (Bullets [4].getBullets () + ((int)Bullets [4].itemPrice/Bullets[4].perUnitPrice));
				
			
					GameCurrency.Instance.Currency = -(int)Bullets [4].itemPrice;
					if (Bullets [4].itemPrice > 0) {
						StartCoroutine (showPurchaseSuccessDialog ());
					}
			} else {
					showNotEnoughCoinsDialog ();
			}
			SetBulletsInventry (4);
			break;

		}
	}


	/// <summary>
	/// Dispatches on the clicked object's name. Weapons and characters are one-time buys: their
	/// state goes false and the button is hidden. Boosts can be bought again.
	/// </summary>
	public void onItemClick(GameObject item){
        
		switch(item.name){



        
        case "AutoMag II":
                // Only an item still marked available can be bought.
                if (inAppItems[0].getitemstate()) {


				if(GameCurrency.Instance.Currency >= inAppItems[0].itemPrice){
						inAppItems[0].setitemstate(false);
						GameCurrency.Instance.Currency = -(int)inAppItems[0].itemPrice;
                       
                       
                        hideBuyButton(item); //hide the buy button
                        StartCoroutine(showPurchaseSuccessDialog ());

                }else{
					showNotEnoughCoinsDialog ();
				}  

			}
			break;


		case "AutoMag III":

			if (inAppItems [1].getitemstate ()) {


				if (GameCurrency.Instance.Currency >= inAppItems [1].itemPrice) {
					inAppItems [1].setitemstate (false);


					// Apart from AutoMag II, each weapon comes with starter ammunition (30, 40, 40
					// or 50), written straight to the stored count with no check against MaxLimit.
					Bullets [1].setBullets (Bullets [1].getBullets () + 30);
					GameCurrency.Instance.Currency = -(int)inAppItems [1].itemPrice;
                    hideBuyButton(item);
                   StartCoroutine(showPurchaseSuccessDialog ());
					
					SetBulletsInventry (1);


				} else {
					showNotEnoughCoinsDialog ();
				}  
				
			}
			break;

		case "StG 44":       
			if (inAppItems [2].getitemstate ()) {


				if (GameCurrency.Instance.Currency >= inAppItems [2].itemPrice) {  //check bucks for purcase
					inAppItems [2].setitemstate (false);


					Bullets [2].setBullets (Bullets [2].getBullets () + 40);
					GameCurrency.Instance.Currency = -(int)inAppItems [2].itemPrice;
                    hideBuyButton(item);
                   StartCoroutine(showPurchaseSuccessDialog ());
					
					SetBulletsInventry (2);

				} else {
					showNotEnoughCoinsDialog ();
				}  
				
			}
			break;



		case "Bren Light":
			
			if (inAppItems [3].getitemstate ()) {


				if (GameCurrency.Instance.Currency >= inAppItems [3].itemPrice) {
					inAppItems [3].setitemstate (false);


					Bullets [3].setBullets (Bullets [3].getBullets () + 40);
					GameCurrency.Instance.Currency = -(int)inAppItems [3].itemPrice;
                    hideBuyButton(item);
                   StartCoroutine(showPurchaseSuccessDialog ());
					
					SetBulletsInventry (3);
				} else {
					showNotEnoughCoinsDialog ();
				}  
				
			}			

			break;


		case "Remington 870":
			
			if (inAppItems [4].getitemstate ()) {


				if (GameCurrency.Instance.Currency >= inAppItems [4].itemPrice) {
					inAppItems [4].setitemstate (false);


					Bullets [4].setBullets (Bullets [4].getBullets () + 50);
					GameCurrency.Instance.Currency = -(int)inAppItems [4].itemPrice;
                    hideBuyButton(item);
                    StartCoroutine(showPurchaseSuccessDialog ());
					
					SetBulletsInventry (4);
				} else {
					showNotEnoughCoinsDialog ();
				}  
				
			}
			break;

		case "Trevor":
			if (inAppItems [5].getitemstate ()) {
				
				if (GameCurrency.Instance.Currency >= inAppItems [5].itemPrice) {
					inAppItems [5].setitemstate(false);
					GameCurrency.Instance.Currency = -(int)inAppItems [5].itemPrice;
				    hideBuyButton(item);
				   StartCoroutine(showPurchaseSuccessDialog ());
                   // Buying a character also makes it the current player (1, 2 or 3).
                   Preferences.Instance.CurrentPlayer = 1;
				} else {
					showNotEnoughCoinsDialog ();
				}
				
			}
			break;

		case "StreetFigter":
			
			if (inAppItems [6].getitemstate ()) {
				
				if (GameCurrency.Instance.Currency >= inAppItems [6].itemPrice) {
					inAppItems [6].setitemstate (false);
					GameCurrency.Instance.Currency = -(int)inAppItems [6].itemPrice;
 					hideBuyButton(item);
                   Preferences.Instance.CurrentPlayer = 2;
				   StartCoroutine(showPurchaseSuccessDialog ());
				} else {
					showNotEnoughCoinsDialog ();
				}
				
			}
			break;

		
		case "Boss":
			
			if (inAppItems [7].getitemstate ()) {
				
				if (GameCurrency.Instance.Currency >= inAppItems [7].itemPrice) {
					inAppItems [7].setitemstate (false);
					GameCurrency.Instance.Currency = -(int)inAppItems [7].itemPrice;
					hideBuyButton(item);
                    Preferences.Instance.CurrentPlayer = 3;
                    StartCoroutine(showPurchaseSuccessDialog ());
				} else {
					showNotEnoughCoinsDialog ();
				}
				
			}
			break;

		case "BuksPack1":
			// Currency packs skip the balance check and the dialogs and hand the purchase to
			// Soomla's StoreInventory, using the goods entry with the matching index.
			StoreInventory.BuyItem (SoomlaCore.goods [1].ItemId);
			break;
		case "BuksPack2":
			StoreInventory.BuyItem (SoomlaCore.goods [2].ItemId);
			break;
		case "BuksPack3":
			StoreInventory.BuyItem (SoomlaCore.goods [3].ItemId);
			break;
		case "BuksPack4":
			StoreInventory.BuyItem (SoomlaCore.goods [4].ItemId);
			break;
		case "BuksPack5":
			StoreInventory.BuyItem (SoomlaCore.goods [5].ItemId);
			break;
		case "Drink":
			if (inAppItems [13].getitemstate ()) {
				
				if (GameCurrency.Instance.Currency >= inAppItems [13].itemPrice) {
						// Boosts raise a Preferences counter each time and never mark themselves
						// owned, so they can be bought repeatedly.
						Preferences.Instance.RevivePotion++;
						GameCurrency.Instance.Currency = -(int)inAppItems [13].itemPrice;
						StartCoroutine(showPurchaseSuccessDialog ());
				} else {
					showNotEnoughCoinsDialog ();
				}
				
			}
			break;
		case "AutoRelode":
			if (inAppItems [14].getitemstate ()) {

				if (GameCurrency.Instance.Currency >= inAppItems [14].itemPrice) {
						Preferences.Instance.AutoReload++;
					
						GameCurrency.Instance.Currency = -(int)inAppItems [14].itemPrice;
					StartCoroutine(showPurchaseSuccessDialog ());
				} else {
					showNotEnoughCoinsDialog ();
				}
				
			}
			break;
		case "AutoAim":
			if (inAppItems [15].getitemstate ()) {

				if (GameCurrency.Instance.Currency >= inAppItems [15].itemPrice) {
						Preferences.Instance.AutoAim++;
					
						GameCurrency.Instance.Currency = -(int)inAppItems [15].itemPrice;
						StartCoroutine(showPurchaseSuccessDialog ());
				} else {
					showNotEnoughCoinsDialog ();
				}
				
			}
			break;
		case "AutoHeadShoot":
			if (inAppItems [16].getitemstate ()) {
				if (GameCurrency.Instance.Currency >= inAppItems [16].itemPrice) {
						Preferences.Instance.AutoHeadShoot++;
					
						GameCurrency.Instance.Currency = -(int)inAppItems [16].itemPrice;
					StartCoroutine(showPurchaseSuccessDialog ());
				} else {
					showNotEnoughCoinsDialog ();
				}
				
			}
			break;
		}
	}

	/// <summary>
	/// The dialog stays open until HideNotEnoughCoinsDialog is called.
	/// </summary>
	public void showNotEnoughCoinsDialog(){
		
		NotEnoughDilog.SetActive (true);
	}

	/// <summary>
	/// Shows the dialog for one second. If a second purchase starts within that second, the first
	/// coroutine still hides the dialog when its own second ends.
	/// </summary>
	IEnumerator showPurchaseSuccessDialog(){
		purchaseSucessDilog.SetActive (true);
		yield return new WaitForSeconds (1f);
		purchaseSucessDilog.SetActive (false);
	}


	public void HideNotEnoughCoinsDialog(){
		NotEnoughDilog.SetActive (false);
	}

	public void Back(){
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
    }

	/// <summary>
	/// Lets a UI control choose the current player directly by number.
	/// </summary>
	public void setplayer(int no){

		Preferences.Instance.CurrentPlayer = no;
	}
}
