/*
 * Component storing a numeric Value and a displayValue flag on a GameObject.
 */
using UnityEngine;

public class BonusObjectValue : MonoBehaviour
{
	public float Value = 0;
	public bool displayValue = false;
}
