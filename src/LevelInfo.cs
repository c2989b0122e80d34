using UnityEngine;

[System.Serializable]
public class LevelInfo {
	/// <summary>
	/// One lobby entry; Locked is set at runtime.
	/// </summary>
	public Texture Icon;
	public string sceneName;
	[HideInInspector]
	public bool Locked;
}
