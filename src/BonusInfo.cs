/*
 * Serializable holders that group the bonus display's objects, camera, amount text, winning
 * amounts and fade sprites, so Unity shows and saves them in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class BonusItemInfo
{
	public GameObject @object;
	/// <summary>
	/// Hidden from the Inspector, so it is set only from code.
	/// </summary>
	[HideInInspector]
	public float valueOpacity;
}

[System.Serializable]
public class BonusInfo {
	public GameObject bonusText;
	public GameObject bonusBackground;
	public GameObject bonusInfoParent;
	public TextMesh bonusAmountText;
	public Camera bonusCamera;
	public BonusItemInfo[] bonusItemInfo;
	public float[] winningAmounts;
	public SpriteRenderer[] fadeObjects;
}
