/*
 * ReelInfo pairs a reel object with its ordered slots and spin state, and SlotInfo describes one
 * slot.
 */
using UnityEngine;


[System.Serializable]
public class ReelInfo {
 	public GameObject reel;
	public SlotInfo[] slotOrder;
	public bool spinning;
	[HideInInspector]
	public float targetPosition;
}

[System.Serializable]
public class SlotInfo {
	public int ID;
	public GameObject sprite;
	public Vector2 size;
	public bool canAnimate;
	public bool animating;
}
