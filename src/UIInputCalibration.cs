using UnityEngine;
using S;

/// <summary>
/// Placeholder screen; Start and Update are empty, so it currently has no behaviour.
/// </summary>
public class UIInputCalibration : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}

}
