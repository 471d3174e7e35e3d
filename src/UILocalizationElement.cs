/*
 * Takes in localized text for an integer ID. It registers with the localization manager on Awake,
 * and its Text setter fills a label, a popup list, or both.
 */
using UnityEngine;
using System;
using S;

public class UILocalizationElement : MonoBehaviour {

    public int ID;

    public string Text {
        set {
            if (Label != null) {
                if (AddPrefix) {
                    // Prefix is added after the text, so "Speed" with ":" becomes "Speed:".
                    Label.text = value + Prefix;
                }
                else {
                    Label.text = value;
                }
            }
            if (PopUpList != null) {
                PopUpList.items.Clear();
                char[] lSeparator = new char[]{';'};
                // Each semicolon-separated part becomes one popup item, so "A;B;;C" gives four
                // items, one of them empty.
                string[] lStringList  = value.Split(lSeparator);
                for (int i = 0; i < lStringList.Length; i++) {
                    PopUpList.items.Add(lStringList[i]);
                }
            }
        }
    }

    public UILabel Label;
    public UIPopupList PopUpList;
    
    public bool AddPrefix;
    public String Prefix = string.Empty;

    void Awake() {
        DRAVATROSingleManager<UILocalizationManager>.Instance.Add(this);
    }
	
}
