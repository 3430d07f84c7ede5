using UnityEngine;

/// <summary>
/// Screen switcher of the menu scene: ButtonClick sets the static flags, and Update shows the screens
/// they name.
/// </summary>
public class MenuManager : MonoBehaviour {
	public static bool IsSetting;
	public static bool isQuit;
	public static bool isMission;
	public static bool isMenu;
	public static bool isShop;

	public GameObject mainMenu;
	public GameObject missionMenu;
	public GameObject settingMenu;

	void Start () {
		// Statics outlive scene loads, so the menu opens on its main page again.
		isMenu = true;
		isMission = false;
		isShop = false;
		IsSetting = false;
		isQuit = false;
	}

	void Update () {
		mainMenu.SetActive (isMenu);
		missionMenu.SetActive (isMission);
		settingMenu.SetActive (IsSetting);
	}
}
