using UnityEngine;

/// <summary>
/// The race's HUD and its pause panel.
/// </summary>
public class UIManager : MonoBehaviour
{
	public void OnPauseResumeButtonCliced()
	{
	}
}
