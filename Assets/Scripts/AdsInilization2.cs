/*
 * Configures and initializes the shared ad manager on Start, then schedules ShowAd to run 2.5
 * seconds later.
 */
using UnityEngine;

public class AdsInilization2 : MonoBehaviour
{

	public static bool isAdsDisplayed = false;
    void Start()
    {
        AdsManager _adManager = AdsManager.SharedObject();
        _adManager.DisableTestMode();
        _adManager.DisableLogger();
        _adManager.showBannerAtTop = true;

        _adManager.admobBannerID = "YOUR_ADMOB_BANNER_ID";
        _adManager.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";

		_adManager.LeadboltApiKey = "YOUR_LEADBOLT_APP_ID";
        _adManager.LeadboltApiKey = "YOUR_LEADBOLT_API_KEY";

        _adManager.HeyzapPublisherID = "YOUR_HEYZAP_PUBLISHER_ID";

        _adManager.Initialize();

        // Invoke finds ShowAd by its name string, so renaming that method stops this call without
        // a compile error.
        Invoke("ShowAd", 2.5f);
    }

    void ShowAd()
    {
    }
}
