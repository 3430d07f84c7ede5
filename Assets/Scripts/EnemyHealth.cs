/*
 * Tracks how many hits an enemy tank has left and shows them as the width of a health bar cube. At
 * zero hits it destroys the tank and adds the kill to a static counter shared by all enemies. Once
 * that counter reaches the kill target for the loaded scene, GameFinish is set for other scripts
 * to read.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {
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
	public GameObject healthCube;

	




	
	void Start () {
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
	
			if(count == 4)
			{
			// The bar's x scale is 0.7 per remaining hit: 4 gives 2.8, 3 gives 2.1, and so on. At
			// 0 the scale is left unchanged while the tank is being destroyed.
			healthCube.transform.localScale = new Vector3(2.8f,0.1721791f, 0.01296145f);

			}
		if (count == 3) {
		    
			healthCube.transform.localScale = new Vector3(2.1f,0.1721791f, 0.01296145f);

		}
		if (count == 2) {
			healthCube.transform.localScale = new Vector3(1.4f,0.1721791f, 0.01296145f);
		}
		if (count == 1) {
			healthCube.transform.localScale = new Vector3(0.7f,0.1721791f, 0.01296145f);
		}

	}
		
	
	
	// Display the bar somewhere
	
	Rect getRectAngle() {
		distance = Vector3.Distance (transform.position, Camera.main.transform.position);
		angularSize = (diameter / distance) * Mathf.Rad2Deg; 
		pixelSize = (angularSize * Screen.height) / Camera.main.fieldOfView;
		scrPos = Camera.main.WorldToScreenPoint (transform.position);
		pixelSize = Mathf.Clamp (pixelSize, 80f, pixelSize);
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
		// Each Bullet_AP hit lowers count by one, so four hits destroy the tank. The count > 0
		// test stops later hits from repeating the destruction.
		if(collider.gameObject.name == "Bullet_AP" && count > 0)
		{
			count -= 1;

			print ("player is Firing");

			if (count == 0) {

				control_Manager.count = control_Manager.count + 1;

				Destroy (gameObject, 1.3f);
				audio.pitch = 1;

				audio.PlayOneShot (EnemyDestroy, 10f);
				Destroy (turret, 0.1f);
				GameObject explosion = Instantiate (DesrtyParticle, positiondestroy.transform.position, transform.rotation) as GameObject;
				GameObject turretdestroy = Instantiate (TurretDestroy, body.transform.position, transform.rotation) as GameObject;
				Destroy (turretdestroy, 1.4f);
				// Scheduled at 1.2 s, ahead of the 1.3 s Destroy of this object, so the kill is
				// still counted.
				Invoke ("DelayDest", 1.2f);
			
			}

		}
		print ("player Collide with : " + collider.gameObject.name);
	}
	void DelayDest()
	{
		// counter is static, so kills from every EnemyHealth in the scene add up here; each
		// instance's Start sets it back to 0.
		counter++;

		// Kill targets by build index: scene 1 needs 2, scenes 2 and 3 need 3, scenes 4 and 5 need
		// 4, and scene 6 needs 5. For example, in scene 4 the fourth kill sets GameFinish, and
		// nothing here sets it back to false.
		if (Application.loadedLevel == 1 && counter == 2) {
			
			GameFinish = true;
		}
		if (Application.loadedLevel == 2 && counter == 3) {

			GameFinish = true;
		}
		if (Application.loadedLevel == 3 && counter == 3) {

			GameFinish = true;
		}
		if (Application.loadedLevel == 4 && counter == 4) {

			GameFinish = true;
		}
		if (Application.loadedLevel == 5 && counter == 4) {

			GameFinish = true;
		}
		if (Application.loadedLevel == 6 && counter == 5) {

			GameFinish = true;
		}

	}
}
