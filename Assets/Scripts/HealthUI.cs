/*
 * Declares two alignment enums with identical values, and a component that caches the Slider found
 * on healthObj when it starts.
 */
using UnityEngine;
using System.Collections.Generic;  // Needed for Lists
using UnityEngine.UI;

public enum Alignment {
	None,
	LeftTop,
	RightTop,
	LeftBot,
	RightBot,
	MiddleTop,
	MiddleBot
}

public enum Alignment1 {
	None,
	LeftTop,
	RightTop,
	LeftBot,
	RightBot,
	MiddleTop,
	MiddleBot
}

	public class healthSystem : MonoBehaviour {

		public GameObject healthObj ;
		Slider healthDown;
	
	void Start () {
		// healthObj must be assigned before Start runs, or this lookup throws.
		healthDown = healthObj.GetComponent<Slider> ();
	}
	
	void Update () {
	}
	
	void OnCollisionEnter(Collision col){
		if(col.gameObject.name == "Bullet_AP"){
		}
	}

}
