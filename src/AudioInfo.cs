using UnityEngine;

[System.Serializable]
public class AudioInfo {
	public string clipName;
	/// <summary>
	/// The Inspector limits volume to 0-100, while UserData copies it straight into
	/// AudioSource.volume.
	/// </summary>
	[Range(0,100)]
	public float audioVolume;
	public AudioClip audioClip;
}
