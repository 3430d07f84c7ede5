/*
 * Every frame, finds the "enemy"-tagged object nearest the "PlayerP"-tagged object and publishes
 * it in a static field for other scripts.
 */
using UnityEngine;

public class AutoTarget : MonoBehaviour {

	public static GameObject closestLink;
	public GameObject closest;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		   findCloset();
	}
	
	
	void findCloset(){
		GameObject playerpossition = GameObject.FindGameObjectWithTag("PlayerP");
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag("enemy");
		closest = null;
		float distance = Mathf.Infinity;
		Vector3 position = playerpossition.transform.position;
		foreach (GameObject go in gos)
				{
						Vector3 diff = go.transform.position - position;
						// Squared distances keep the same order as real distances without a square
						// root: enemies 3 and 4 units away compare as 9 and 16.
						float curDistance = diff.sqrMagnitude;
						if (curDistance < distance) {
							 		closest = go;
									distance = curDistance;
								    // closestLink changes only when an enemy is found, so with no
								    // enemies it keeps its previous value.
								    closestLink = closest;
				  						}
				}
		}

}
