// Stands in for the Unity Ads service's script, reached by SendMessage("ShowUnityAd"): prints the
// ad it would show.
using UnityEngine;

public class UnityAdsExample : MonoBehaviour
{
	public void ShowUnityAd() { Debug.Log("Ad: Unity Ads full screen"); }
}
