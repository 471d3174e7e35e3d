using UnityEngine;

/// <summary>
/// Lifecycle hooks only assign locals and have no visible effect.
/// </summary>
public class Test : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        int ff = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }


    void OnEnable()
    {
        int c = 1;
    }

    void OnDisable()
    {
        int c = 0;
    }
}
