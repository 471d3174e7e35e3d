/*
 * Spins the object each frame by fixed Euler degrees, independent of frame time.
 */
using UnityEngine;

public class WindTurbineRotate : MonoBehaviour {

    public float speed = 1f;
    public float ySpeed, zSpeed;

    void Update() {
        transform.Rotate(speed, ySpeed, zSpeed);
    }
}
