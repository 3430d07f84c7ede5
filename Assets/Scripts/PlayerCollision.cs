using UnityEngine;

/// <summary>
/// The player tank's health, 0 to 100. Each Bullet_AP hit takes 10 off, so it lands exactly on 0,
/// where it stays.
/// </summary>
public class PlayerCollision : MonoBehaviour {
	public static float playerhealth;

	void Start () {
		// Static, so it outlives a scene load; every level starts at full health.
		playerhealth = 100f;
	}

	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.name == "Bullet_AP" && playerhealth > 0f) {
			playerhealth -= 10f;
		}
	}
}
