/*
 * Handles UI button presses for the menus and missions by flipping static flags on MenuManager and
 * control_Manager, storing sound, music and shop settings in PlayerPrefs, and starting scene
 * loads. A mission button starts an async load of its scene, hides the mission menu, and shows the
 * loading image, the bar, and that mission's title and objective. Update then copies the load
 * progress into the slider and a percentage label on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClick : MonoBehaviour {
	public static bool IsEnter;
	public GameObject settinGButton;
	private AsyncOperation async;
	public Text LoadText;
	public GameObject LoadImage;
	public GameObject LoadingBar;
	public GameObject MissionMenu;
	public GameObject loadText;
	public Slider loadSlider;
	public Text loading;
	public Text mission1;
	public Text mission1Objective;
	public Text mission2;
	public Text mission2Objective;
	public Text mission3;
	public Text mission3Objective;
	public Text mission4;
	public Text mission4Objective;
	public Text mission5;
	public Text mission5Objective;
	public Text mission6;
	public Text mission6Objective;
	/// <summary>
	/// Static fields keep their value across scene loads, so Start sets this back to false each
	/// time a scene with this component starts.
	/// </summary>
	public static bool isPause = false;



	void Start()
	{
		IsEnter = false;
		// All twelve mission texts start hidden, and each MissionNStart enables only its own title
		// and objective pair.
		mission6Objective.enabled = false;
		mission6.enabled = false;
		mission5Objective.enabled = false;
		mission5.enabled = false;
		mission4Objective.enabled = false;
		mission4.enabled = false;
		mission3Objective.enabled = false;
		mission3.enabled = false;
		mission2Objective.enabled = false;
		mission2.enabled = false;
		mission1Objective.enabled = false;
		mission1.enabled = false;
		loading.enabled = false;
		settinGButton.gameObject.SetActive (false);
		isPause = false;

		// Clears the shop flag so the menu starts outside the shop; MissionButton and BackButton
		// write the same 0.
		PlayerPrefs.SetInt ("EnterShop", 0);


	}


	void Update()
	{
		
		// async stays null until a mission or level button starts a load, so nothing is updated
		// before then.
		if (async != null) {
			loadSlider.value = async.progress;
            float val = loadSlider.value * 100;
            // The cast truncates rather than rounds: with a 0..1 slider, progress 0.456 gives 45.6
            // and the label shows 45%, not 46%.
            int loadVal = (int)val;


            LoadText.text = loadVal + "%";

            
				
		}

	}

	public void Tank1()
	{

	}
	public void Tank2()
	{

	}
	public void Tank3()
	{

	}
	public void Tank4()
	{

	}
	public void Tank5()
	{

	}
	public void Tank6()
	{

	}
	public void Tank7()
	{

	}
	public void Tank8()
	{

	}
	public void Restart()
	{
		// Reloads the current scene synchronously by its build index, which reruns every Start and
		// resets the static flags they set.
		Application.LoadLevel (Application.loadedLevel);
	}
	public void Setting(){
		// While IsSetting is true, Enter, more and share do nothing; SettingOff clears it.
		MenuManager.IsSetting = true;
		settinGButton.gameObject.SetActive (true);

	}
	public void SounOff()
	{
		// 1 means muted and 0 means on; FireSound sets its volume to 1 only when this key is 0.
		PlayerPrefs.SetInt ("sound",1);

	}
	public void SoundOn()
	{
		PlayerPrefs.SetInt ("sound",0);

	}
	public void MusicOn()
	{
		PlayerPrefs.SetInt ("music",0);

	}
	public void MusicOff()
	{
		PlayerPrefs.SetInt ("music",1);

	}

    public void purchase()
    {

        Invoke("falseText", 1f);
    }

    void falseText()
{    
}
	
    public void Mission1Start()
    {
		// Starts loading build index 1 in the background; Update reads this operation each frame
		// to drive the slider and label.
		async = Application.LoadLevelAsync (1);
        loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		// Missions 1 and 2 set isQuit to false, while Missions 3 to 6 set it to true.
		MenuManager.isQuit = false;
		LoadingBar.SetActive (true);
		MissionMenu.SetActive (false);
        mission1.enabled = true;

        mission1Objective.enabled = true;
        loading.enabled = true;

    }

    public void Mission2Start()
    {
		async = Application.LoadLevelAsync (2);
        loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		MenuManager.isQuit = false;
		LoadingBar.SetActive (true);
		MissionMenu.SetActive (false);
        mission2Objective.enabled = true;
        mission2.enabled = true;
        loading.enabled = true;
    }

    public void Mission3Start()
    {
        async = Application.LoadLevelAsync(3);
        loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		LoadingBar.SetActive (true);
		MenuManager.isQuit = true;
        mission3Objective.enabled = true;
        mission3.enabled = true;
		MissionMenu.SetActive (false);
        loading.enabled = true;
    }
	public void Mission4Start()
	{
        async = Application.LoadLevelAsync(4);
        loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		LoadingBar.SetActive (true);
		MenuManager.isQuit = true;
		mission4Objective.enabled = true;
		mission4.enabled = true;
		MissionMenu.SetActive (false);
        loading.enabled = true;
    }
	public void Mission5Start()
	{
        async = Application.LoadLevelAsync(5);
        loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		LoadingBar.SetActive (true);
		MenuManager.isQuit = true;
		mission5Objective.enabled = true;
		mission5.enabled = true;
		MissionMenu.SetActive (false);
        loading.enabled = true;
    }
	public void Mission6Start()
	{
        async = Application.LoadLevelAsync(6);
        loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		LoadingBar.SetActive (true);
		MenuManager.isQuit = true;
		mission6Objective.enabled = true;
		mission6.enabled = true;
		MissionMenu.SetActive (false);
        loading.enabled = true;
    }


	public void MissionButton()
	{
		PlayerPrefs.SetInt ("EnterShop",0);
		MenuManager.isMission = true;
		MenuManager.isMenu =false;
		MenuManager.isShop = false;

	}
	public void BackButton()
	{
		MenuManager.isShop = false;
	    MenuManager.isMission = false;
		PlayerPrefs.SetInt ("EnterShop",0);
		MenuManager.isMenu = true;
	}
	public void BackButton2()
	{
		MenuManager.isShop = false;
		MenuManager.isMenu =true;
		MenuManager.isMission =false;
	}
    public void Level_1()
    {
        // Starts a load like the mission buttons but leaves the loading UI as it is; Update still
        // tracks the progress.
        async = Application.LoadLevelAsync(1);
        loadSlider.value = async.progress;
    }

    public void Level_2()
    {
        async = Application.LoadLevelAsync(2);
        loadSlider.value = async.progress;
    }

    public void Level_3()
    {

    }

    public void pauseFunction()
    {
        // Only sets the shared flag; other scripts, such as DemoEnemyHealth1, read
        // ButtonClick.isPause.
        isPause = true;
    }

    public void Resume()
    {
        isPause = false;
    }

    public void Menu()
    {
        Application.LoadLevel(0);
    }

    public void Play()
    {

		MenuManager.isMission = true;
		MenuManager.isMenu = false;


    }

	public void Enter()
	{
		if (!MenuManager.IsSetting) {

			// Shows an interstitial ad through the AdsManager shared object before switching to
			// the mission view; Play makes the same switch without the ad.
			AdsManager.SharedObject ().ShowHeyzapInterstitial ();
			MenuManager.isMission = true;
			MenuManager.isMenu = false;
		}

  
    }

    public void Next()
    {
		
    }
	public void Quit()
	{
		Application.Quit ();
	}
	public void TryMe()
	{
Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.robot.combat&hl=en");
		MenuManager.isMenu = true;
	}

    public void Auto()
    {
        print("No button is pressed");
        // Each press flips the flag, so two presses restore the earlier mode.
        control_Manager.AutoControl = !control_Manager.AutoControl;
    }

    public void Map()
    {
        control_Manager.MapOnOff = !control_Manager.MapOnOff;

    }

	public void SettingOff()
	{
		MenuManager.IsSetting = false;
	}
	public void more()
	{
		if (!MenuManager.IsSetting) {

			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
		}
	}
	public void share()
	{
		if (!MenuManager.IsSetting) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.tank.battle.free.game");
		}
	}
}
