// Stand-in for the ad-mediation plugin's AdsManager (AdMob, Heyzap, Leadbolt). It shows no ad: it
// records what the game asks of it, so the host can print it.
using System.Collections.Generic;

public class AdsManager
{
	static AdsManager shared;
	public bool showBannerAtTop;
	public string admobBannerID, admobIntertitialID, HeyzapPublisherID, LeadboltApiKey;
	/// <summary>What was asked for, in order.</summary>
	public readonly List<string> asked = new List<string>();

	public static AdsManager SharedObject() { return shared ?? (shared = new AdsManager()); }

	public void DisableTestMode() { asked.Add("DisableTestMode"); }
	public void DisableLogger() { asked.Add("DisableLogger"); }
	public void Initialize() { asked.Add("Initialize " + admobBannerID + " " + admobIntertitialID + " " + HeyzapPublisherID + (showBannerAtTop ? " banner at top" : "")); }
	public void ShowBanner() { asked.Add("Banner"); }
	public void ShowAdmobInterstitial() { asked.Add("AdmobInterstitial"); }
	public void ShowHeyzapInterstitial() { asked.Add("HeyzapInterstitial"); }
}
