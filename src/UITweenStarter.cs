/*
 * Replays every UITweener on this object from its start each time the object is enabled, after
 * Awake has disabled them all so they play only through OnEnable.
 */
using UnityEngine;

public class UITweenStarter : MonoBehaviour {

    private UITweener[] tweens;

    void Awake()
    {
        if (tweens == null)
        {
            tweens = GetComponents<UITweener>();
        }

        if (tweens.Length != 0)
        {
            foreach (UITweener t in tweens)
            {
                t.enabled = false;
            }
        }
    }

    void OnEnable()
    {
        if (tweens.Length != 0)
        {
            foreach (UITweener t in tweens)
            {
                t.enabled = true;
                t.ResetToBeginning();
                t.PlayForward();
            }
        }
    }
}
