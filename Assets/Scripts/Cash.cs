using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attached in scenes, but it has no behaviour of its own.
/// </summary>
public class Cash : MonoBehaviour {

    // Use this for initialization
  
    void Start() {

    }

    // Update is called once per frame
    void Update() {
  
    }
}
