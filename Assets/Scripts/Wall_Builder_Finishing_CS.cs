/*
 * Gives a block a Rigidbody with Mass and renames it if it lacks one, then removes this script.
 */
using UnityEngine;

public class Wall_Builder_Finishing_CS : MonoBehaviour {

	public float Mass = 10.0F;

	// Use this for initialization
	void Start () 
	{
		if (rigidbody == null)
		{
			gameObject.AddComponent<Rigidbody>();
			rigidbody.mass = Mass;	
			gameObject.name = "Block(Work)";
		}
		
		Destroy(this);
}
	
	/// <summary>
	/// Only takes effect if called before Start runs.
	/// </summary>
	public void Set_Mass(float Temp_Mass)
	{
		Mass = Temp_Mass;
	}
}
