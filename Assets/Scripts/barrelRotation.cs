/*
 * Each frame under manual control, adds the joystick's vertical input to an X tilt and applies it
 * to the barrel's local rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class barrelRotation : MonoBehaviour {

	public Joystick js;
	public GameObject barrelObj;

	private float positionX;
	private float positionY;
	private float positionZ;
	private float positionXu;

	public float speedBarrel = 5.0f;

	private Vector3 rot = Vector3.zero;

	void Start () {

		//Initial Position
		positionX = transform.position.x;
		positionY = transform.position.y;
		positionZ = transform.position.z;

		//Initial angle of turret
		positionXu = transform.eulerAngles.x;

		//Reset angle
		rot = Vector3.zero;

	}

	void Update () {

		if(!control_Manager.AutoControl){
			// Limits are checked before each step, so one frame can overshoot 5 or -10.
			if(rot.x < 5.0f && js.position.y < 0.0f)
			{
				rot.x -= js.position.y;
			}

			else if(rot.x > -10.0f && js.position.y > 0.0f){
				rot.x -= js.position.y;
			}
			
			// The whole vector is written, so the local Y and Z angles stay zero.
			transform.localEulerAngles = rot;
		}
	}

	
}
