/*
 * Each frame, picks the knob and background textures from whether the knob sits at the rest x of
 * the Joystick on the same object.
 */
using UnityEngine;

public class joyStickTextControler : MonoBehaviour {
	public Texture[] joystickTexture;
	public GameObject backgroundTexture;
	public static float joyStickPosition;

	void Update () {
		joyStickPosition = GetComponent<Joystick> ().defaultRect.x;
		// Only x is compared, so a purely vertical drag still shows the rest textures;
		// joystickTexture needs at least four entries.
		if (GetComponent<GUITexture> ().pixelInset.x == joyStickPosition) {
			GetComponent<GUITexture> ().texture = joystickTexture [0];
			backgroundTexture.GetComponent<GUITexture> ().texture = joystickTexture [2];
		} else {
			GetComponent<GUITexture> ().texture = joystickTexture [1];
			backgroundTexture.GetComponent<GUITexture> ().texture = joystickTexture [3];

		}
	}
}
