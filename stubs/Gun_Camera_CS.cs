// Stand-in for the tank kit's gun camera: only its flag that the gun-sight view is on.
using UnityEngine;

public class Gun_Camera_CS : MonoBehaviour
{
	public static bool Camera_Flag;
}
