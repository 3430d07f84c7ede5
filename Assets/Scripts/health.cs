/*
 * Draws the player's health bar on each GUI pass: a fixed background strip and a foreground strip
 * whose width scales with PlayerCollision.playerhealth out of 100.
 */
using UnityEngine;

public class health : MonoBehaviour {
	public Texture2D clockBG;
	public Texture2D clockFG;
	public Texture2D PlayerClockBG;
	public Texture2D PlayerClockFG;

	Rect rectBG;
	Rect PlayerRectBG;
	float flt;

	float wallint = 5f;

	void Start () {
		flt = 1f;
		PlayerRectBG = new Rect (Screen.width * 0.01f, Screen.height * 0.1f, Screen.width * 0.2f, Screen.height * 0.05f);
	}

	void OnGUI(){
		flt = PlayerCollision.playerhealth / 100f;
		if (PlayerCollision.playerhealth > 0 && !control_Manager.gameFailed && !ButtonClick.isPause) {
			GUI.DrawTexture (PlayerRectBG, PlayerClockBG);
			// At 50 health flt is 0.5, so the fill spans 0.083 of the screen width.
			GUI.DrawTexture (new Rect (Screen.width * 0.0395f, Screen.height * 0.118f, Screen.width * flt * 0.166f, Screen.height * 0.015f), PlayerClockFG);
		}
	}
}
