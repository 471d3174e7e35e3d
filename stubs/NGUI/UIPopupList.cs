// Part of the stand-in for the NGUI widget library: a drop-down list of texts.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
}
