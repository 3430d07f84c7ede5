/*
 * Orbits this object around target using touch drags: each touch's movement adds to yaw x and
 * pitch y, and the object is placed distance units behind the target along that rotation, raised
 * three units.
 */
using System;
using UnityEngine;

public class touchorbit : MonoBehaviour {
	private float x;
	private float y;
	public float distance = 10.0f;
	public float xspeed;
	public float yspeed;
	private Touch touch;
	public Transform target;
	private Vector3 point;
	private Rect margin;
	float speedMod = 1.3f;
	void Start () {
		point = target.transform.position;
		transform.LookAt(point);
	}
	void Update () {
		
		margin = new Rect(0, 0, Screen.width, Screen.height);
		print(""+x);
		float count = Input.touchCount;
		for (int i = 0; i < count; i++) {
			Touch _touch_ = Input.GetTouch (i);
			if (margin.Contains (_touch_.position)) {
				// A 10-pixel sideways drag with xspeed 5 adds 1 degree of yaw.
				x += _touch_.deltaPosition.x * xspeed * 0.02f;
				y -= _touch_.deltaPosition.y * yspeed * 0.02f;
			}
		}
		Quaternion rotation = Quaternion.Euler (y, x, 0.0f);
		Vector3 position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position;
		transform.rotation = rotation;
		transform.position = position + new Vector3(0,3f,0);
		
	}
}
