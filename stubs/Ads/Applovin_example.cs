// Stands in for the AppLovin ad service's example script: prints the ad it would show.
using UnityEngine;

public class Applovin_example : MonoBehaviour
{
	public void showAddFullScreen() { Debug.Log("Ad: AppLovin full screen"); }
}
