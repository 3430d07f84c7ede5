/*
 * Configures the shared ad manager with its mode, banner position and network IDs, then
 * initializes it in Awake, so that the banner and AdMob interstitial requested in Start find it
 * ready.
 */
using UnityEngine;

public class AdsInilization : MonoBehaviour
{
    void Awake()
    {
        AdsManager _adManager = AdsManager.SharedObject();
        _adManager.DisableTestMode();
        _adManager.DisableLogger();
        _adManager.showBannerAtTop = true;

        _adManager.admobBannerID = "YOUR_ADMOB_BANNER_ID";
        _adManager.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";

        _adManager.HeyzapPublisherID = "YOUR_HEYZAP_PUBLISHER_ID";

        _adManager.Initialize();
    }

    void Start()
    {
        AdsManager.SharedObject().ShowBanner();
        AdsManager.SharedObject().ShowAdmobInterstitial();
    }

    void ShowAd()
    {
    }
}
