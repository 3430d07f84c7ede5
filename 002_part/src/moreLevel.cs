using UnityEngine;

public class moreLevel : MonoBehaviour {
	public GameObject moreLevelObj;

	public bool more;

	void Start () {
		more = false;
	}
	void Update () {
		// The notice is reactivated every frame while the game is finished.
		if(EnemyHealth.GameFinish){
			moreLevelObj.SetActive(true);
			if(!more){
				// The flag makes the hide callback scheduled only once, half a second after
				// finishing.
				Invoke("MoreComming",0.5f);
				more = true;
			}
		}
	}
	void MoreComming(){
		moreLevelObj.SetActive(false);
	}
}
