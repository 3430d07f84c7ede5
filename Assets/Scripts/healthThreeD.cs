/*
 * Stores a player and an EnemyHealth reference; Start and Update do nothing.
 */
using UnityEngine;
public class healthThreeD : MonoBehaviour {
	public GameObject player;
	public EnemyHealth health;
	RaycastHit hit;
	void Start () {
		
	}
	
	void Update () {
		
	}
}
