using UnityEngine;

public class moreLevel : MonoBehaviour {
	public GameObject moreLevelObj;

	public bool more;

	void Start () {
		more = false;
	}
	void Update () {
		if(EnemyHealth.GameFinish){
			if(!more){
				// The flag shows the notice once and schedules its hide half a second after
				// finishing.
				moreLevelObj.SetActive(true);
				Invoke("MoreComming",0.5f);
				more = true;
			}
		}
	}
	void MoreComming(){
		moreLevelObj.SetActive(false);
	}
}
