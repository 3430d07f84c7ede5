/*
 * On start, sizes and places the attached GUITexture from the screen size, then stores the
 * resulting inset.
 */
using UnityEngine;

public class JoyBackground : MonoBehaviour 
{
	private GUITexture gui;
	private Rect defaultRect;
	
	private Rect Size;
	
	// Use this for initialization
	void Start () 
	{
		gui = GetComponent(typeof(GUITexture)) as GUITexture;
		
		// The height is also based on Screen.width, which keeps it square: on a 1000x500 screen it
		// sits at (50,40) and is 130x130.
		gui.pixelInset = new Rect(Screen.width * 0.05f, Screen.height * 0.08f, Screen.width * 0.13f, Screen.width * 0.13f);

		defaultRect = gui.pixelInset;
	}
	

}
