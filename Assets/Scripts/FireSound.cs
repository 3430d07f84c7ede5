using UnityEngine;

public class FireSound : MonoBehaviour {
	public AudioClip impact;
	AudioSource audio;
	// Use this for initialization
	void Start () {
	
		audio = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame, so a sound toggle takes effect at once; any value other than 0 mutes.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			audio.volume = 1f;
		} else {
			audio.volume = 0f;

		}
	
	}
}
