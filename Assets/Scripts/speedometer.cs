/*
 * Turns the attached rigidbody's speed into a text readout on the dMeter object and an OnGUI dial
 * whose needle angle follows the speed.
 */
using UnityEngine;
using UnityEngine.UI;
public class speedometer : MonoBehaviour
{
	public double mph ;
	public double kph;
	public float displayV;
	Text speed;
	public Texture2D dialTex;
	public Texture2D needleTex;
	public float topSpeed;
	
	//Rotation angles
	public float stopAngle;
	public float topSpeedAngle;
	public float speedMov;
	
	void Start ()
	{
		mph = 0.0;
		kph = 0.0f;
        GameObject go = GameObject.Find("dMeter");
        speed = go.GetComponent<Text>();
	}
	
	void Update ()
	{
		// The factors turn m/s into mph and km/h.
		mph = rigidbody.velocity.magnitude * 2.237;
		kph = rigidbody.velocity.magnitude * 3.6;
		// The displayed value is ten times km/h: at 10 m/s, kph is 36, displayV is 360 and
		// speedMov is 720.
		displayV = (float)kph * 10; 
		speed.text = displayV.ToString ("0.00");

        speedMov = displayV * 2;
	}
    void OnGUI()
    {
        // The dial draws only while fewer than two enemies are counted and the game is not paused.
        if (PlayerCollision.playerhealth >= 0f && EnemyHealth.counter < 2 && !ButtonClick.isPause)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.45f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.15f), dialTex);
            
            Vector2 needlePosition = new Vector2(Screen.width * 0.45f + Screen.width * 0.15f / 2, Screen.height * 0.75f + Screen.width * .15f / 2);
            // Mathf.Lerp clamps its fraction, so once speedMov reaches topSpeed the needle rests
            // at topSpeedAngle.
            float needleFlt = speedMov / topSpeed;
            float needleRotation = Mathf.Lerp(stopAngle, topSpeedAngle, needleFlt);
            GUIUtility.RotateAroundPivot(needleRotation, needlePosition);
            GUI.DrawTexture(new Rect(needlePosition.x, needlePosition.y - (needleTex.height) / 2, Screen.width * 0.060f, needleTex.height * .5f), needleTex);
        }
        
    }

}
