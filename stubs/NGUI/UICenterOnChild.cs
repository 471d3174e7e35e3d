// Part of the stand-in for the NGUI widget library: marks a list that centres on a child; the code only looks it up.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
}
