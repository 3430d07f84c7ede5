/*
 * Orbits the camera around one of two targets, picked each frame from a stored shop flag. Update
 * takes that pick and turns the drag of the first touch inside a screen region into yaw and pitch,
 * and it records the last horizontal drag direction. LateUpdate then adds a constant yaw drift in
 * that direction, zooms with the scroll wheel or a two-finger pinch, clamps distance and pitch,
 * and places the camera. LateUpdate relies on the target that Update picked earlier in the same
 * frame. Start stores an inverse accelerometer calibration, which getAccelerometer applies.
 */
using System;
using UnityEngine;

[Serializable]
public partial class CameraRotateFinal : MonoBehaviour
{
	public Transform target;
	public Transform target2;
	public float distanceMin;
	public float distanceMax;
	public float distanceInitial;
	public float scrollSpeed;
	public float xSpeed;
	public float ySpeed;
	public int yMinLimit;
	public int yMaxLimit;
	private Transform finalTarget;
	private float distanceCurrent;
	private float x;
	private float y;
	private Rect TouchArea;
	private Vector2 startPos;
	private bool right;
	private bool left;
	private bool upperRight;
	private bool upperLeft;
	private Matrix4x4 calibrationMatrix;

	public CameraRotateFinal()
	{
		this.distanceMin = 10f;
		this.distanceMax = 15f;
		this.distanceInitial = 12.5f;
		this.scrollSpeed = 1f;
		this.xSpeed = 250f;
		this.ySpeed = 120f;
		this.yMinLimit = -40;
		this.yMaxLimit = 80;
		this.x = 112.734436035156f;
		this.y = 486.635681152344f;
	}

	public virtual void Start()
	{
		// Touch y starts at the bottom, so this covers the left 75% and the top 80% of the screen,
		// e.g. 1000x800 gives x 0..750, y 160..800.
		this.TouchArea = new Rect(0f, Screen.height - Screen.height * 0.8f, Screen.width * 0.75f, Screen.height * 0.8f);
		this.calibrateAccelerometer();
		Vector3 eulerAngles = base.transform.eulerAngles;
		// Seeds yaw and pitch from the current orientation, replacing the constructor values.
		this.x = eulerAngles.y;
		this.y = eulerAngles.x;
		this.distanceCurrent = this.distanceInitial;
		if (base.rigidbody != null)
		{
			base.rigidbody.freezeRotation = true;
		}
	}

	public virtual void Update()
	{
		if (PlayerPrefs.GetInt("EnterShop") == 1)
		{
			this.finalTarget = this.target2;
		}
		else
		{
			this.finalTarget = this.target;
		}
		if (Input.touchCount > 0 && this.TouchArea.Contains(Input.touches[0].position))
		{
			Touch touch = Input.touches[0];
			switch (touch.phase)
			{
			case TouchPhase.Began:
				this.startPos = touch.position;
				break;
			case TouchPhase.Moved:
				// The offset is measured from where the touch began, not from the last frame, so a
				// held drag keeps turning: 180 px right adds 2 degrees every frame.
				if (Mathf.Sign(touch.position.x - this.startPos.x) > 0f)
				{
					this.x += (touch.position.x - this.startPos.x) / 90f;
					this.right = true;
					this.left = false;
				}
				else if (Mathf.Sign(touch.position.x - this.startPos.x) < 0f)
				{
					this.x += (touch.position.x - this.startPos.x) / 90f;
					this.left = true;
					this.right = false;
				}
				if (Mathf.Sign(touch.position.y - this.startPos.y) > 0f)
				{
					// Dragging upward lowers the pitch value.
					this.y -= (touch.position.y - this.startPos.y) / 90f;
					this.upperRight = true;
					this.upperLeft = false;
				}
				else if (Mathf.Sign(touch.position.y - this.startPos.y) < 0f)
				{
					this.y -= (touch.position.y - this.startPos.y) / 90f;
					this.upperLeft = true;
					this.upperRight = false;
				}
				break;
			case TouchPhase.Ended:
				break;
			}
		}
	}

	public virtual void LateUpdate()
	{
		if (this.finalTarget != null)
		{
			// Drift of 0.35 degrees per frame, whose sign follows the last horizontal drag.
			if (this.right)
			{
				this.x += 0.35f;
			}
			else if (this.left)
			{
				this.x -= 0.35f;
			}
			else
			{
				this.x -= 0.35f;
			}
			this.distanceCurrent -= Input.GetAxis("Mouse ScrollWheel") * this.scrollSpeed;
			if (Input.touchCount > 1)
			{
				Touch touch = Input.GetTouch(0);
				Touch touch2 = Input.GetTouch(1);
				Vector2 touchOffset = touch.position - touch2.position;
				// Rebuilds last frame's finger separation by removing each touch's delta;
				// spreading the fingers 20 px further apart cuts the distance by 10.
				Vector2 previousTouchOffset = touch.position - touch.deltaPosition - (touch2.position - touch2.deltaPosition);
				this.distanceCurrent -= (touchOffset.magnitude - previousTouchOffset.magnitude) / 2f;
			}
			// Clamped after both zoom inputs, so the defaults keep the distance within 10 to 15.
			this.distanceCurrent = Mathf.Clamp(this.distanceCurrent, this.distanceMin, this.distanceMax);
			this.y = CameraRotateFinal.ClampAngle(this.y, this.yMinLimit, this.yMaxLimit);
			Quaternion rotation = Quaternion.Euler(this.y + 19.74528f, this.x, 0f);
			Vector3 position = rotation * new Vector3(0f, 0f, -this.distanceCurrent) + this.finalTarget.position;
			base.transform.rotation = rotation;
			base.transform.position = position;
		}
	}

	/// <summary>
	/// Wraps once into -180..180 before clamping, e.g. 300 becomes -60 and then -40 with the
	/// default limits.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -180f)
		{
			angle += 360f;
		}
		if (angle > 180f)
		{
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}

	public virtual void calibrateAccelerometer()
	{
		Vector3 acceleration = iPhoneInput.acceleration;
		// Rotates a fixed reference axis onto the current reading, and the inverse is stored so
		// that later readings map back into that frame.
		Quaternion rotation = Quaternion.FromToRotation(new Vector3(352.154418945313f, 0f, 0f), acceleration);
		Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotation, Vector3.one);
		this.calibrationMatrix = matrix.inverse;
	}

	public virtual Vector3 getAccelerometer(Vector3 accelerator)
	{
		return this.calibrationMatrix.MultiplyVector(accelerator);
	}

}
