/*
 * Each frame, enables the EnemyHealth only while its renderer property is set.
 */
using UnityEngine;

public class rendring : MonoBehaviour {
	
	public EnemyHealth health;
	void Start () {
		
	}
	
	void Update () {
		if(health.renderer)
		{
			health.enabled = true;
		}
		else 
		{
			health.enabled = false;
		}
	}
}
