using UnityEngine;

/// <summary>
/// Touch joystick: a finger that goes down on the knob drags it inside guiBoundary, and position is
/// the knob's offset from rest, -1 to 1 on each axis. With no finger on it, the knob is back at
/// defaultRect and position is zero.
/// </summary>
public class Joystick : MonoBehaviour {
	public Vector2 position;
	public Rect defaultRect;
	public Boundary guiBoundary = new Boundary ();

	private GUITexture gui;
	private int lastFingerId = -1;

	void Start () {
		gui = GetComponent<GUITexture> ();
		defaultRect = gui.pixelInset;
		// The knob moves up to half its size from rest each way.
		guiBoundary.min = new Vector2 (defaultRect.x - defaultRect.width / 2, defaultRect.y - defaultRect.height / 2);
		guiBoundary.max = new Vector2 (defaultRect.x + defaultRect.width / 2, defaultRect.y + defaultRect.height / 2);
	}

	void Update () {
		bool held = false;
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if (lastFingerId == -1 && touch.phase == TouchPhase.Began && gui.HitTest (touch.position)) {
				lastFingerId = touch.fingerId;
			}
			if (touch.fingerId == lastFingerId && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
				held = true;
				// The knob's centre follows the finger.
				Rect inset = gui.pixelInset;
				inset.x = Mathf.Clamp (touch.position.x - defaultRect.width / 2, guiBoundary.min.x, guiBoundary.max.x);
				inset.y = Mathf.Clamp (touch.position.y - defaultRect.height / 2, guiBoundary.min.y, guiBoundary.max.y);
				gui.pixelInset = inset;
			}
		}
		if (!held) {
			lastFingerId = -1;
			gui.pixelInset = defaultRect;
		}
		position.x = (gui.pixelInset.x - defaultRect.x) / (defaultRect.width / 2);
		position.y = (gui.pixelInset.y - defaultRect.y) / (defaultRect.height / 2);
	}
}
