/*
 * Serializable description of a pay line: which row each of five reels uses, where its box and
 * parent sit, and its color.
 */
using UnityEngine;

[System.Serializable]
public class LineInfo {
	public LineNumbersInfo LineNumbers;
	public Vector3 lineBoxPosition;
	public GameObject lineParent;
	public Color thisColor;
	[HideInInspector]
	public float winningValue;
	[HideInInspector]
	public bool winner;
	[HideInInspector]
	public int[] lineNumbers;
	[HideInInspector]
	public int winningIconID;  //this is highest matching icon
	[HideInInspector]
	public int[] winningIconIDs;
}

[System.Serializable]
public class LineNumbersInfo {
	/// <summary>
	/// One row choice per reel, five reels in all.
	/// </summary>
	public slot firstReel, secondReel, thirdReel, forthReel, fifthReel;
	public enum slot{
		Top,
		Middle,
		Bottom,
	}
}
