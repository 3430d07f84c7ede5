/*
 * Runs the in-game HUD and match flow for a tank level. Each frame it reads shared static flags
 * for player health, pause, enemy counts and tutorial steps, then shows or hides the map,
 * joystick, fire, zoom and dialog objects to match. It owns the fire reload slider, the zoom
 * overlay, nearest-enemy targeting for auto control, and the reward texts shown at mission end.
 * Delayed calls queued with Invoke set the end-of-game flags, which later frames turn into a
 * frozen timescale and the result panels. Each frame it also writes the GameFinish preference,
 * which its touch handlers and the turret script read to block input.
 */
using UnityEngine;
using UnityEngine.UI;

public class control_Manager : MonoBehaviour
{
    public GameObject missioncomplete;
    public GameObject PauseDialog;
	public GameObject MissionFailed;

    public GameObject pauseButton;
    public GameObject reloadTexture;
    public GameObject zoombutton;

    public GameObject AutoButton;
    public GameObject NonAutoButton;

    public GameObject MapbuttonOn;
    public GameObject MapbuttonOFF;

    public GameObject firebutton2;

    public GameObject joy;
    public GameObject JoyRotate;
    public GameObject joybgd;

    public RadarSystem map;
    public RadarSystem mp2;
    /// <summary>
    /// Static, so it is shared rather than per instance; Start resets it to true, and Update reads
    /// it each frame to pick the map button and to enable both radars.
    /// </summary>
    public static bool MapOnOff =true;

    public static bool fireload; 

    private Texture firebutton;
    private Texture loadtexture;
    private float loadingtime;

    private Rect firerect;
    /// <summary>
    /// Compared with raw touch positions, whose origin is the bottom-left, so a y of 5% of screen
    /// height places this area near the bottom edge.
    /// </summary>
    public static Rect MobiletouchPosition;
    public bool isMobiletouchPosition = true;

    //***********fire button*******************//
    private Texture fireReload;
    private Rect reloadRect;
    private bool reloadTime;
    private Slider vSlider;
    /// <summary>
    /// True while the reload slider refills after a shot; during that time the fire handler ignores
    /// touches.
    /// </summary>
    private bool reloadCannon;
    public static bool sendFireLink;

    //***************Binocular************//
    public static bool sendZoomLink;
    private Texture zoomButton;
    /// <summary>
    /// OnGUI draws this in GUI coordinates with the origin at the top-left; MobileTouchPosition
    /// holds the same rectangle for touch tests after the touch y is flipped.
    /// </summary>
    public static Rect zoomRect;
    public static Rect MobileTouchPosition;

    public GameObject zoomScroll;
    public GameObject zoomImage;
    private Slider zScroll;
    /// <summary>
    /// Zoom level 1 to 4 read from the zoom slider; it keeps its last value while the slider sits
    /// between whole numbers.
    /// </summary>
    public static int checkValue;
    //***************Speed Meter************//
    public GameObject pTank;
    private speedometer spMeter;
    public GameObject dMeter;
    //***************Reset Tank Postion************//
    private Texture reset;
    private Rect resetRect;
    private Rect resetTouch;
    public static bool resetLink;
    //**************Find close object********//
    public GameObject Player;
    public static Vector3 posOf;
    public GameObject closest;
    /// <summary>
    /// Nearest enemy found by findCloset; set to null whenever auto control is off or cannot run.
    /// </summary>
    public static GameObject closestLink;
    //////////
    public static bool switchBtn;
    private Texture reset2;
    private Rect resetRect2;
    private Rect resetTouch2;

    public static bool AutoControl;
    /// <summary>
    /// Set by GameOver once the enemies are finished; while true, Update shows the reward texts,
    /// freezes time and hides the controls.
    /// </summary>
    public static bool gameFailed;
    /// <summary>
    /// Set by over after the player's health reaches zero; it shows the failure panel and freezes
    /// time.
    /// </summary>
    public static bool game_helath_Ovr;
    public GameObject player;
    public GameObject player2;
    public GameObject ZoomCamera;
    public Text MissionText;
    public static bool timeScaleZero;
    private int CounterMinus;
    private bool istrue = true;
    public GameObject enemy1;
    public GameObject enemy2;
    public Text MissionTankReward;
    public Text MissionReward;
    public Text totalMissionReward;
    /// <summary>
    /// Multiplied by 500 in the tank reward shown at mission end.
    /// </summary>
    public static int count;
    private int misssionReawd;
    public static int totalGameCash;
    private int totalMission;
    public static bool StopTank;
    public bool AdsLead = false;
    public bool AdsHyzap = false;
    public bool AdsInter = false;
    public GameObject P1;
    public GameObject P2;
    public GameObject P3;
    /// <summary>
    /// Set to 1, 2 or 3 once each time the pause dialog opens.
    /// </summary>
    public int RandomNum;
    public CallUnityAd CallUnity;
    //
    void Start()
    {
        // Static flags keep their values across scene loads, so the shared ones are reset here
        // before the first Update reads them.
        AdsLead = false;
        AdsHyzap = false;
        AdsInter = false;
        StopTank = false;
        game_helath_Ovr = false;
        istrue = true;
        count = 0;
        MapOnOff = true;
        gameFailed = false;
        timeScaleZero = false;
        AutoControl = false;
        switchBtn = false;
        ButtonClick.isPause = false;
        checkValue = 0;
        // The zoom overlay and slider start hidden until a zoom touch or the gun camera flag turns
        // them on.
        zoomImage.SetActive(false);
        zoomScroll.SetActive(false);
        sendZoomLink = false;
        sendFireLink = false;
        isMobiletouchPosition = true;
        //************Fire_Reload_Button************//
        reloadCannon = false;
        reloadTime = true;
        loadingtime = Time.time;
        fireload = false;
        firebutton = Resources.Load("tankfire") as Texture;
        firerect = new Rect(Screen.width * 0.78f, Screen.height * 0.70f, Screen.width * 0.15f, Screen.width * 0.15f);
        MobiletouchPosition = new Rect(Screen.width * 0.78f, Screen.height * 0.05f, Screen.width * 0.16f, Screen.width * 0.16f);
        fireReload = Resources.Load("FireButton") as Texture;
        reloadRect = new Rect(Screen.width * 0.78f, Screen.height * 0.70f, Screen.width * 0.15f, Screen.width * 0.15f);
        // Needs a scene object named Slider that carries a Slider component; this is the reload
        // gauge the fire handler empties and refills.
        GameObject go = GameObject.Find("Slider");
        vSlider = go.GetComponent<Slider>();
        //**************************************************//
        //*************Binocular_Button*********************//
        zoomButton = Resources.Load("binocular") as Texture;
        zoomRect = new Rect(Screen.width * 0.91f, Screen.height * 0.635f, Screen.width * 0.07f, Screen.width * 0.036f);
        MobileTouchPosition = new Rect(Screen.width * 0.91f, Screen.height * 0.635f, Screen.width * 0.07f, Screen.width * 0.036f);
        //**************************************************//
        //*************Speed_Meter**************************//
        dMeter.SetActive(false);
        // Needs a speedometer component on pTank; Update enables it only while the zoom view is
        // up.
        spMeter = pTank.GetComponent<speedometer>();
        //**************************************************//

         AdsManager.SharedObject().ShowBanner();
         // Kept so that the Escape handler can send this object the UnityAd message.
         CallUnity = GameObject.FindObjectOfType<CallUnityAd>();
    }

    /// <summary>
    /// Draws the binocular icon only while the player is alive, the mission has not ended and the
    /// game is not paused.
    /// </summary>
    void OnGUI()
    {
        if (PlayerCollision.playerhealth > 0 && !gameFailed && !ButtonClick.isPause)
        {
            GUI.DrawTexture(zoomRect, zoomButton);
        }
    }

    /// <summary>
    /// Queued one second after Escape unpauses the game; it sets the pause flag false again.
    /// </summary>
    void EscapeCalled() {
        ButtonClick.isPause = false;
    }

    /// <summary>
    /// Clears istrue once; Update sets it back to true whenever play resumes.
    /// </summary>
    void ScaleZero() { 
                    if (istrue) {
                istrue = false;
            }
    }

	// Update is called once per frame
	void Update ()
    {
        // A stored ActivePlayer of 1 shows P1 and 2 shows P2; any other value leaves both objects
        // as they were.
        if (PlayerPrefs.GetInt("ActivePlayer") == 1)
        {
            P1.SetActive(true);
            P2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("ActivePlayer") == 2)
        {
            P1.SetActive(false);
            P2.SetActive(true);
        }
        // Example: in level 2 with count at 3, tankRewards is 1500, misssionReawd is 5000 and the
        // total is 6500, which is shown and stored as totalMissionCash. A level outside 1 to 6
        // keeps the previous misssionReawd.
        if (gameFailed)
        {
            int tankRewards = count * 500;
            if (Application.loadedLevel == 1)
            {
                misssionReawd = 2000;
            }
            if (Application.loadedLevel == 2)
            {
                misssionReawd = 5000;
            }
            if (Application.loadedLevel == 3)
            {
                misssionReawd = 10000;
            }
            if (Application.loadedLevel == 4)
            {
                misssionReawd = 12000;
            }
            if (Application.loadedLevel == 5)
            {
                misssionReawd = 15000;
            }
            if (Application.loadedLevel == 6)
            {
                misssionReawd = 20000;
            }

            MissionTankReward.text = "Tank Reward:" + "500*" + count + "$=" + tankRewards.ToString () + "$";
            MissionReward.text = "Mission Reward: " + misssionReawd.ToString() + "$";
            totalMission=tankRewards+misssionReawd;
            totalMissionReward.text = "Total Reward: " + totalMission+ "$";
            totalGameCash=totalMission;
            PlayerPrefs.SetInt("totalMissionCash", totalMission);
        }
        else
        {
            MissionTankReward.text = "";
            MissionReward.text = "";
            totalMissionReward.text = "";
        }

        // This is written before the touch handlers below read it, so pausing or ending the game
        // blocks fire and zoom touches in the same frame.
        if (!game_helath_Ovr && !gameFailed && !ButtonClick.isPause) {

            PlayerPrefs.SetInt("GameFinish", 0);
        }
        else
        {
            PlayerPrefs.SetInt("GameFinish", 1);
        }


        //****************Count of Enemy*******************//
        if (PlayerCollision.playerhealth >= 0f && !gameFailed && !ButtonClick.isPause)
        {
            if (Application.loadedLevel == 1)
            {
                MissionText.text = "Tank: " + EnemyHealth.counter.ToString() + "/2";
            }
            if (Application.loadedLevel == 2)
            {
                MissionText.text = "Tank: " + EnemyHealth.counter.ToString() + "/3";
            }
            if (Application.loadedLevel == 3)
            {
                MissionText.text = "Tank: " + EnemyHealth.counter.ToString() + "/3";
            }
            if (Application.loadedLevel == 4)
            {
                MissionText.text = "Tank: " + EnemyHealth.counter.ToString() + "/4";
            }
            if (Application.loadedLevel == 5)
            {
                MissionText.text = "Tank: " + EnemyHealth.counter.ToString() + "/4";
            }
            if (Application.loadedLevel == 6)
            {
                MissionText.text = "Tank: " + EnemyHealth.counter.ToString() + "/5";
            }
              
        }

        // This runs after the block above, so at health of exactly 0 the text written there is
        // cleared again in the same frame.
        if (PlayerCollision.playerhealth <= 0f || gameFailed || ButtonClick.isPause)
        {
            MissionText.text = "";
        }
        if (ButtonClick.isPause)
        {
            MissionText.text = "";
        }
        //****************Count of Enemy*******************//
        //*************Pause Game********************//
        if (Input.GetKeyDown(KeyCode.Escape) && PlayerCollision.playerhealth > 0f && !gameFailed && PlayerPrefs.GetInt("DemoFinish") == 1)
        {
            CallUnity.SendMessage("UnityAd");
            print("Escape Pressed");
            if (ButtonClick.isPause)
            {
                ButtonClick.isPause = false;
                print("Gtrue");
                Invoke("EscapeCalled", 1);
            }
            else
            {
                ButtonClick.isPause = true;
                print("fale");
            }
        }

        // The Invoke is queued again every frame while GameFinish holds. AdsLead limits the
        // interstitial to one showing, and clearing it here lets the next completion show one.
        if (EnemyHealth.GameFinish)
        {
            Invoke("GameOver", 1.5f);
        }
        else
        {
            AdsLead = false;
        }

        // Health of exactly zero queues hiding the tanks at 1.5 s and the failure flag at 2 s;
        // these calls also repeat each frame while the condition lasts.
        if (PlayerCollision.playerhealth == 0f)
        {
            Invoke("PlayerDeactive", 1.5f);
            Invoke("over", 2f);
        }
        else
        {
            AdsInter = false;
        }

        // With auto control on, the turret joystick is hidden and the nearest enemy is picked
        // again every frame.
        if (AutoControl && PlayerCollision.playerhealth > 0f && !EnemyHealth.GameFinish)
        {
            JoyRotate.gameObject.SetActive(false);
            findCloset();
        }
        else
        {
                JoyRotate.gameObject.SetActive(true);
                closestLink = null;
        }


		// Game End
		if(game_helath_Ovr || gameFailed || ButtonClick.isPause)
		{
			Time.timeScale = 0;
                Invoke("ScaleZero", 1);
            map.enabled = false;
            mp2.enabled = false;
            MapbuttonOn.gameObject.SetActive(false);
            MapbuttonOFF.gameObject.SetActive(false);
            AutoButton.gameObject.SetActive(false);
            NonAutoButton.gameObject.SetActive(false);
            pauseButton.gameObject.SetActive(false);
            joy.gameObject.SetActive(false);
            joybgd.gameObject.SetActive(false);

            reloadTexture.gameObject.SetActive(false);
            firebutton2.gameObject.SetActive (false);
            zoomImage.SetActive(false);
            zoomScroll.SetActive(false);
            spMeter.enabled = false;
            dMeter.SetActive(false);
        }
        else
        {
            // Each map button offers the opposite action, so the off button shows while the map is
            // on. The auto buttons below follow the same pattern.
            if (MapOnOff)
            {
                MapbuttonOn.gameObject.SetActive(false);
                MapbuttonOFF.gameObject.SetActive(true);
                map.enabled = true;
                mp2.enabled = true;
            }
            else
            {
                MapbuttonOn.gameObject.SetActive(true);
                MapbuttonOFF.gameObject.SetActive(false);
                map.enabled = false;
                mp2.enabled = false;
            }
            if (AutoControl)
            {
                NonAutoButton.gameObject.SetActive(true);
                AutoButton.gameObject.SetActive(false);
            }
            else
            {
                NonAutoButton.gameObject.SetActive(false);
                AutoButton.gameObject.SetActive(true);
            }
            joy.gameObject.SetActive(true);
            joybgd.gameObject.SetActive(true);

            reloadTexture.gameObject.SetActive(true);
            pauseButton.gameObject.SetActive(true);
            firebutton2.gameObject.SetActive (true);

            timeScaleZero = false;
            istrue = true;
            Time.timeScale = 1;
        }

		if(game_helath_Ovr){
			MissionFailed.gameObject.SetActive (true);
		}
        else{
			MissionFailed.gameObject.SetActive (false);
		}
		// Random.Range with ints excludes the upper bound, so RandomNum is 1, 2 or 3. It is drawn
		// only on the first paused frame; AdsHyzap resets on unpause so the next pause draws
		// again.
		if (ButtonClick.isPause) {
            if (!AdsHyzap)
            {
                RandomNum = Random.Range(1, 4);
                AdsHyzap = true;
            }

			PauseDialog.gameObject.SetActive(true);
		}
		else{
            AdsHyzap = false;
			PauseDialog.gameObject.SetActive(false);
		}
        //*****************************************************//

        //*************Mobile_Fire_Button**********************//
        if (isMobiletouchPosition && PlayerPrefs.GetInt("GameFinish") == 0)
        {
                for (var i = 0; i < Input.touchCount; ++i)
                {
                    Touch touch = Input.GetTouch(i);
                    if (MobiletouchPosition.Contains(touch.position) && touch.phase == TouchPhase.Began)
                    {
                        if (PlayerPrefs.GetInt("DemoFinish") == 1)
                        {
                            sendFireLink = true;
                            vSlider.value = 0;
                            reloadCannon = true;
                        }
                        else if (DemoScript.Firetouch5)
                        {
                            DemoScript.Firetouch5 = true;
                            DemoScript.Scrolltouch4 = false;
                            sendFireLink = true;
                            vSlider.value = 0;
                            reloadCannon = true;
                        }
                    }
                }
        }

        // The slider refills at 0.43 per second and snaps to 1 on reaching 0.93, about 2.16 s
        // after a shot. Until then isMobiletouchPosition stays false, so the fire handler above
        // ignores touches.
        if (reloadCannon)
        {
            isMobiletouchPosition = false;
            reloadTime = false;

            if (vSlider.value < 1)
            {
                vSlider.value += 0.43f * Time.deltaTime;
                if (vSlider.value >= 0.93)
                {
                    vSlider.value = 1;
                    reloadCannon = false;
                    isMobiletouchPosition = true;
                }
            }
        }
        //*****************************************************//

        //********************Zoom_Binocular*******************//
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch t = Input.GetTouch(i);
            Vector3 touchPosZ = t.position;
            // Flips y into GUI coordinates, because the zoom rectangle is the one OnGUI draws from
            // the top-left.
            touchPosZ.y = Screen.height - touchPosZ.y;

            if (MobileTouchPosition.Contains(touchPosZ) && PlayerPrefs.GetInt("GameFinish") == 0 && t.phase == TouchPhase.Began)
            {
                if (PlayerPrefs.GetInt("DemoFinish") == 1)
                {
                    sendZoomLink = true;
                }
                else if (DemoScript.Zoomtouch2 && !DemoScript.Autotouch3)
                {
                    sendZoomLink = true;
                    DemoScript.Zoomtouch2 = false;
                    DemoScript.Autotouch3 = true;
                }
            }
        }
        //****************************************************//
        if (sendZoomLink || Gun_Camera_CS.Camera_Flag)
        {
            if (PlayerCollision.playerhealth > 0f && !gameFailed && !ButtonClick.isPause)
            {
                zoomImage.SetActive(true);
                spMeter.enabled = true;
                dMeter.SetActive(true);
                if (PlayerPrefs.GetInt("DemoFinish") == 1)
                {
                    zoomScroll.SetActive(true);
                }
                else if (DemoScript.Scrolltouch4)
                {
                    zoomScroll.SetActive(true);
                    Invoke("ScroolCalled", 2);
                }
                 
                zScroll = zoomScroll.GetComponent<Slider>();
                // Only exact slider values 1 to 4 change checkValue; reaching 4 also moves the
                // tutorial to its fire step.
                if (zScroll.value == 1)
                {
                    checkValue = 1;
                }
                if (zScroll.value == 2)
                {
                    checkValue = 2;
                }
                if (zScroll.value == 3)
                {
                    checkValue = 3;
                }
                if (zScroll.value == 4)
                {
                    checkValue = 4;
                    DemoScript.Firetouch5 = true;
                    DemoScript.Scrolltouch4 = false;
                }
            }
        }
        else if(!sendZoomLink && PlayerCollision.playerhealth > 0f && !gameFailed && !ButtonClick.isPause)
        {
            zoomScroll.SetActive(false);
            zoomImage.SetActive(false);
            spMeter.enabled = false;
            dMeter.SetActive(false);
        }

        //**************Supreme_for_Reset_the_Tank**************//
        for (int i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.GetTouch(i);
            if (resetTouch.Contains(touch.position) && touch.phase == TouchPhase.Began)
            {
                if (!switchBtn)
                {
                    findCloset();
                    switchBtn = true;
                }
                else if (switchBtn)
                {
                    switchBtn = false;
                }
            }
        }

        // The G key performs the same toggle from a keyboard.
        if (Input.GetKeyDown("g"))
        {
            if (!switchBtn)
            {
                findCloset();
                switchBtn = true;
                print("false");
            }
            else if (switchBtn)
            {
                switchBtn = false;
                print("true");
            }
        }
        //****************************************************//
    }

    void ScroolCalled() {
    }

    void ZoomCalled() {
    }

    /// <summary>
    /// Runs 1.5 s after the enemies are finished. It hides both player tanks unless the gun camera
    /// is active, shows the interstitial once, shows the completion panel and sets gameFailed,
    /// which Update turns into reward texts and a frozen timescale.
    /// </summary>
    void GameOver()
    {
        if (!Gun_Camera_CS.Camera_Flag) {
            player.gameObject.SetActive(false);
            player2.gameObject.SetActive(false);
        }
        if (!AdsLead)
        { 
            AdsManager.SharedObject().ShowAdmobInterstitial();
            AdsLead = true;
        }
        missioncomplete.gameObject.SetActive(true);
        gameFailed = true;
    }

    /// <summary>
    /// Hides both tanks 1.5 s after death unless the gun camera is in use.
    /// </summary>
    void PlayerDeactive() {
        if (!Gun_Camera_CS.Camera_Flag) {
            player.gameObject.SetActive(false);
            player2.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets game_helath_Ovr, which makes Update show MissionFailed and freeze time; Update resets
    /// AdsInter while health is nonzero.
    /// </summary>
    void over()
    {
        if(!AdsInter){
            AdsInter = true;
        }
        game_helath_Ovr = true;
        
    }

    /// <summary>
    /// Scans every object tagged enemy and keeps the one with the smallest squared distance to the
    /// object tagged PlayerP; squared distances keep the same order without a square root. A
    /// PlayerP object must exist. With no enemies, closest becomes null and closestLink keeps its
    /// old value.
    /// </summary>
    void findCloset()
    {
        // A Unity object converts to false once it is destroyed, so this needs at least one player
        // object still present.
        if (player.gameObject || player2.gameObject)
        {
            GameObject playerTank = GameObject.FindGameObjectWithTag("PlayerP");
            GameObject[] gos = GameObject.FindGameObjectsWithTag("enemy");
            closest = null;
            float distance = Mathf.Infinity;
            Vector3 position = playerTank.transform.position;
            foreach (GameObject go in gos)
            {
                Vector3 diff = go.transform.position - position;
                float CurDistance = diff.sqrMagnitude;
                if (CurDistance < distance)
                {
                    closest = go;
                    distance = CurDistance;
                    closestLink = closest;
                }
            }
        }
    }
}
