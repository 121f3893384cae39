using UnityEngine.UI;
using UnityEngine;
using Soomla;
using Soomla.Store;

public class MainMenu : MonoBehaviour
{
    [Header ("UI Panels")]
    public GameObject RateUs, ExitDialog;
	public Text Life;
	/// <summary>
	/// Sets up the main menu: it caps the frame rate, unpauses audio, subscribes to store
	/// purchases, shows lives, and shows the rate prompt and ads. The buttons load scenes, open
	/// links, or start buying the first store good. When that purchase is reported, remove_ads sets
	/// a saved flag that suppresses ads from then on. OnDestroy removes the handler so the static
	/// event no longer calls a destroyed menu.
	/// </summary>
	void Start ()
	{
        Application.targetFrameRate = 60;
        AudioListener.pause = false;
		SoomlaStore.ItemBought += onItemBought;
		
		Life.text = Preferences.Instance.Life.ToString ();
		// The counter is checked before the increment at the end of Start. The prompt therefore
		// shows whenever the stored value is 0, 8, 16 and so on.
		if (Preferences.Instance.RateUs % 8 == 0) {
			RateUs.SetActive (true);
		}
		// The banner is hidden first and shown again only when ads have not been removed.
		ConsoliAds.Instance.HideBanner ();
		if (!PlayerPrefsX.GetBool("jetfighter_remove_ads")) {
			ConsoliAds.Instance.ShowBanner ();
			ConsoliAds.Instance.ShowAd (0);
			ConsoliAds.Instance.LogScreen ("MainMenu");
		}
		Preferences.Instance.RateUs++;
	}

	void Update ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey (KeyCode.Escape)) {
				ExitDialog.SetActive (true);
			}
		}
	}

	public void PlayBtn ()
	{
		Application.LoadLevel (2);
	}

	public void StoreBtn ()
	{
		Application.LoadLevel (4);
	}

	public void Exit ()
	{
		Application.Quit ();
	}

	public void MoreFunBtn ()
	{
		Application.OpenURL (ConsoliAds.Instance.MoreFunURL ());
	}

	public void SendMail ()
	{
		string email = ConsoliAds.Instance.supportEmail;
		string subject = MyEscapeURL ("Feeback");
		string body = MyEscapeURL ("");
		Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	string MyEscapeURL (string url)
	{
		// EscapeURL turns spaces into '+'. Mail clients can show that literally, so it is replaced
		// with %20.
		return WWW.EscapeURL (url).Replace ("+", "%20");
	}


	public void RateUsBtn ()
	{
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());

	}

	public void RemoveAdsUp ()
	{
		StoreInventory.BuyItem (SoomlaCore.goods [0].ItemId);
		ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenu", "RemoveAdsBtn", 0);
	}

	void remove_ads ()
	{
		// The guard makes repeated bought or restored events do nothing after the first.
		if (!PlayerPrefsX.GetBool ("jetfighter_remove_ads")) {
			PlayerPrefsX.SetBool ("jetfighter_remove_ads", true);
			ConsoliAds.Instance.HideBanner ();
		}
	}

	void onItemBought (BillingItem item)
	{
		if (item == SoomlaCore.goods [0])
			remove_ads ();
	}

	void OnDestroy ()
	{
		SoomlaStore.ItemBought -= onItemBought;
	}

	public void RestorePurchases ()
	{
		SoomlaStore.RestoreTransactions ();
	}
}
