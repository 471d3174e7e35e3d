using UnityEngine;

/// <summary>
/// The wheels of the player's vehicle; fwd and rwd tell which axles are driven.
/// </summary>
public class WheelController : MonoBehaviour
{
	public bool fwd;
	public bool rwd;
}
