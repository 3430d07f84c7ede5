/*
 * Turns this object to face the player's position every frame.
 */
using UnityEngine;

public class lookAt : MonoBehaviour {
	public GameObject player;
	void Start () {
		
	}
	
	void Update () {
		transform.LookAt (player.transform.position);
	}
}
