// Stand-in for the Unity Ads caller. Sent "UnityAd", it asks for a Unity ad; it shows none, and the
// request is recorded with the other ad requests of the AdsManager stand-in.
using UnityEngine;

public class CallUnityAd : MonoBehaviour
{
	void UnityAd() { AdsManager.SharedObject().asked.Add("UnityAd"); }
}
