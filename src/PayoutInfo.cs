/*
 * Serializable pair of an integer amount and an integer ID.
 */
using UnityEngine;

[System.Serializable]
public class PayoutInfo {
	public int amount;
	public int ID;
}
