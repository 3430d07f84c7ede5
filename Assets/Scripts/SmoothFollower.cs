/*
 * Each late frame, places the camera at a fixed horizontal distance behind the target, easing its
 * yaw and height toward the target's, and then aims at the target.
 */
using System;
using UnityEngine;

[Serializable]
public partial class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;

	public SmoothFollow()
	{
		this.distance = 10f;
		this.height = 5f;
		this.heightDamping = 2f;
		this.rotationDamping = 3f;
	}

	public virtual void LateUpdate()
	{
		if (this.target == null)
		{
			return;
		}
		float wantedRotationAngle = this.target.eulerAngles.y;
		float wantedHeight = this.target.position.y + this.height;
		float currentRotationAngle = base.transform.eulerAngles.y;
		float currentHeight = base.transform.position.y;
		// Damping times deltaTime is the lerp fraction: at 60 fps, a damping of 3 closes 5% of the
		// remaining gap per frame.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		base.transform.position = this.target.position;
		// The camera is rebuilt from the target each frame, so only yaw and height lag; the
		// horizontal distance is always exact.
		base.transform.position -= rotation * Vector3.forward * this.distance;
		Vector3 position = base.transform.position;
		position.y = currentHeight;
		base.transform.position = position;
		base.transform.LookAt(this.target);
	}

}
