// Stands in for the Chartboost ad service's script: prints the ad it would show.
using UnityEngine;

public class Charboost : MonoBehaviour
{
	public void ShowCharboostAd() { Debug.Log("Ad: Chartboost full screen"); }
}
