// Stand-in for the ConsoliAds ad service: no ad network is reached. It prints what it is asked and
// keeps whether the banner shows and which ads were asked for. Its URLs and mail are settings.
using System;
using System.Collections.Generic;

public enum AdType
{
	APP_START
}

public class ConsoliAds
{
	public static ConsoliAds Instance;
	public string moreFunURL, rateUsURL, supportEmail;
	public bool bannerShown;
	public List<string> adsShown = new List<string> ();

	public void ShowAd (object ad)
	{
		adsShown.Add (ad.ToString ());
		Say ("ShowAd " + ad);
	}

	public void ShowBanner ()
	{
		bannerShown = true;
		Say ("ShowBanner");
	}

	public void HideBanner ()
	{
		bannerShown = false;
		Say ("HideBanner");
	}

	public void LogScreen (string screen)
	{
		Say ("LogScreen " + screen);
	}

	public void LogEvent (params object[] values)
	{
		Say ("LogEvent " + string.Join (" ", values));
	}

	public string MoreFunURL ()
	{
		return moreFunURL;
	}

	public string RateUsURL ()
	{
		return rateUsURL;
	}

	static void Say (string what)
	{
		Console.WriteLine ("ConsoliAds: " + what);
	}
}
