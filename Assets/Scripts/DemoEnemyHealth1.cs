/*
 * Destroys a demo enemy tank on its first hit by an object named Bullet_AP: it plays the destroy
 * sound, removes the turret, and spawns explosion and wreck effects. About 1.5 s later, DelayDest
 * turns off auto control, requests the zoom link and stores DemoFinish in PlayerPrefs. OnGUI
 * recomputes the camera frustum planes and copies the hit count into health while the player is
 * within 200 units.
 */
using UnityEngine;

public class DemoEnemyHealth1 : MonoBehaviour {
	int count ;
	public float health;
	public Color colorIn;
	Plane[] planes;
	Camera myCamera;
	public Camera zoomCamera;
	Transform myTransform;
	public float maxHealth;
	public GameObject player;
	public static int counter = 0;
	float distance = 0.0f;
	float diameter = 0.0f;
	float angularSize = 0f;
	float pixelSize = 0f;
	Vector3 scrPos;
	GameObject myCam;

	public GameObject DesrtyParticle;
	public GameObject positiondestroy;
	public GameObject TurretDestroy;
	public GameObject turret;
	public Rigidbody body;
	public AudioClip EnemyDestroy;
	public static bool GameFinish;
	AudioSource audio;
	public GameObject StartGsme;



	void Start () {
		// counter and GameFinish are static, so they are reset here to clear values left over from
		// an earlier scene.
		counter = 0;
	
		count = 4;

		 audio = GetComponent<AudioSource> ();
		GameFinish = false;
		// set up the gui Camera
		myCam = GameObject.Find("MainCamera");

		myCamera = Camera.main;
		diameter = 0.5f;
		// set up transform
		myTransform = transform;
		health = 50.0f;
	}
	
	void Update () {
	}

	void OnGUI()
	{
		GUI.depth = 10;
		// keep the camera in sight - update the frustrum planes	
		planes = GeometryUtility.CalculateFrustumPlanes(myCamera);
		
		if (transform && player) {
			if (Vector3.Distance (player.transform.position, transform.position) <= 200f) {
				colorIn.a = 1;
				GUI.color = colorIn;
				health = count;


				if (PlayerCollision.playerhealth > 0f && !control_Manager.gameFailed && !ButtonClick.isPause && !Gun_Camera_CS.Camera_Flag) {
					}
				}
			}
		}
	
	
	
	// Display the bar somewhere
	
	Rect getRectAngle() {
		distance = Vector3.Distance (transform.position, Camera.main.transform.position);
		angularSize = (diameter / distance) * Mathf.Rad2Deg; 
		pixelSize = (angularSize * Screen.height) / Camera.main.fieldOfView;
		scrPos = Camera.main.WorldToScreenPoint (transform.position);
		// Clamp with the value itself as the maximum only raises small sizes up to 80. Example:
		// diameter 0.5 at distance 10 gives about 2.86 degrees; on a 1080-pixel screen with a
		// 60-degree view that is about 51.6 pixels, which is raised to 80.
		pixelSize = Mathf.Clamp (pixelSize, 80f, pixelSize);
		// GUI y runs down from the top while screen y runs up, hence Screen.height minus scrPos.y.
		// The width works out to about 50 and the height to 0.
		return new Rect (scrPos.x - (pixelSize/2), Screen.height - scrPos.y - (pixelSize/2), (pixelSize+50)-pixelSize, 0f);
	}

	Rect getRectAngle2() {
		distance = Vector3.Distance (transform.position, zoomCamera.transform.position);
		angularSize = (diameter / distance) * Mathf.Rad2Deg; 
		pixelSize = (angularSize * Screen.height) / zoomCamera.fieldOfView;
		scrPos = zoomCamera.WorldToScreenPoint (transform.position);
		pixelSize = Mathf.Clamp (pixelSize, 80f, pixelSize);
		return new Rect (scrPos.x - (pixelSize/2), Screen.height - scrPos.y - (pixelSize/2), (pixelSize+50)-pixelSize, 0f);
	}
	void OnCollisionEnter(Collision collider)
	{
		if(collider.gameObject.name == "Bullet_AP" && count > 0)
		{
			count -= 1;

			// count starts at 4, so the first qualifying hit brings it to 3 and triggers the
			// destruction; later hits only lower count.
			if (count == 3) {

				Destroy (gameObject, 1.7f);
				audio.pitch = 1;
				Invoke ("startGame1", 1.6f);
				audio.PlayOneShot (EnemyDestroy, 10f);
				Destroy (turret, 0.1f);
				GameObject explosion = Instantiate (DesrtyParticle, positiondestroy.transform.position, transform.rotation) as GameObject;

				GameObject turretdestroy = Instantiate (TurretDestroy, body.transform.position, transform.rotation) as GameObject;
				Destroy (turretdestroy, 1.4f);
				// Fires at 1.5 s, before the 1.7 s Destroy removes this object, so the call still
				// runs.
				Invoke ("DelayDest", 1.5f);
			
			}


		}

	}
	void startGame1()
	{

	}
	void DelayDest()
	{
	

		control_Manager.AutoControl = false;
		control_Manager.sendZoomLink = true;
		PlayerPrefs.SetInt ("DemoFinish",1);
	}
}
