using UnityEngine;

[System.Serializable]
public class AudioInfo {
	public string clipName;
	/// <summary>
	/// The Inspector limits volume to 0-1, the range of AudioSource.volume, into which UserData
	/// copies it.
	/// </summary>
	[Range(0,1)]
	public float audioVolume;
	public AudioClip audioClip;
}
