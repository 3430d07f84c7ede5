/*
 * Spins the turret about its vertical axis by the joystick's horizontal position each frame,
 * unless auto control is on or the game has stopped.
 */
using UnityEngine;

public class turretRotate : MonoBehaviour {


	public Joystick js;

	public float speed;
	public AudioClip clipTurrent;
	private float tFlt;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update ()
    {
        if (!control_Manager.AutoControl && PlayerPrefs.GetInt("GameFinish") == 0)
        {
            transform.Rotate(0, speed * js.position.x, 0);
            if (Mathf.Abs(js.position.x) < 0.1f)
            {
                audio.Stop();
                return;
            }
        }
	}
}
