/*
 * Pairs a button's sprite object with one of the nine actions listed in FunctionType.
 */
using UnityEngine;

[System.Serializable]
public class ButtonInfo {

	public GameObject sprite;
	public FunctionType functionType;
	public enum FunctionType {
		Spin,
		DecreaseLines,
		IncreaseLines,
		DecreaseBet,
		IncreaseBet,
		PayTable,
		MaxBet,
		Settings,
		Lobby
	}
}
