/*
 * While control_Manager.AutoControl is set, turns this object toward the point 1.2 units above
 * control_Manager.closestLink, measured from model's position.
 */
using UnityEngine;

public class BarrelRotationtarget : MonoBehaviour {

public GameObject model;
public GameObject player;
	private Vector3 rot = Vector3.zero;

	void Start () {

		rot = Vector3.zero;
	}
	void  Update(){
		    
        if( control_Manager.closestLink != null && control_Manager.AutoControl)
        {
		
			Quaternion lookOnLook =  Quaternion.LookRotation(control_Manager.closestLink.transform.position + new Vector3(0 , 1.2f, 0)-model.transform.position);
			// This turns at most 1.5 degrees per second, so a 90-degree correction takes 60
			// seconds.
			transform.rotation = Quaternion.RotateTowards(transform.rotation, lookOnLook, 1.5f * Time.deltaTime);
					

        }

  	}


}
