/*
 * Sets a label to an imperial or metric unit abbreviation, using the player's Units setting. This
 * runs on start, and again on each enable when changeOnEnable is set.
 */
using UnityEngine;
using S;

public class UIKMtoMIL : MonoBehaviour {
    public UILabel label;
    public bool isSpeed;
    public bool changeOnEnable;

    void Start() {
        Change();
    }

    void OnEnable() {
        if(changeOnEnable)
            Change();
    }

    void Change() {
        // A Units value of exactly 1 selects miles; any other value, 0 included, selects
        // kilometres.
        if (DRAVATROSingletone<PlayerData>.Instance.Units == 1) {
            if (isSpeed) {
                label.text = "MPH";
            } else {
                label.text = "MIL";
            }
        } else {
            if (isSpeed) {
                label.text = "KMH";
            } else {
                label.text = "KM";
            }
        }
    }
}
