/*
 * Holds three tank references, tank3 to tank5, with no behaviour.
 */
using UnityEngine;

public class scenc3Tank : MonoBehaviour {
	public GameObject tank3;
	public GameObject tank4;
	public GameObject tank5;
}
