/*
 * Holds two tank references, tank3 and tank4, with no behaviour.
 */
using UnityEngine;

public class scenc2Tank : MonoBehaviour {
	public GameObject tank3;
	public GameObject tank4;
}
