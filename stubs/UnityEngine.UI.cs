// Stand-in for Unity's UI components (UnityEngine.UI): a label and a slider, with the members the
// game's scripts use.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}
