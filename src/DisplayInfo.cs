/*
 * Pairs a TextMesh with which of four values it shows.
 */
using UnityEngine;

[System.Serializable]
public class DisplayInfo {
	public TextMesh textObject;
	public FunctionType functionType;
	public enum FunctionType {
		LineCount,
		BetAmount,
		TotalBet,
		TotalWin
	}
}
