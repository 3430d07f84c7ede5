// Stand-in for the minimap (radar) renderer: a behaviour the HUD switches on and off; it draws nothing.
using UnityEngine;

public class RadarSystem : MonoBehaviour
{
}
