// Stands in for the AdMob banner service's script, reached by SendMessage: prints the banner it
// would show or hide; loading and refreshing need no service here.
using UnityEngine;

public class AdMobBanner : MonoBehaviour
{
	public void Load() { }
	public void callResfresh() { }
	public void Show() { Debug.Log("Ad: AdMob banner shown"); }
	public void Hide() { Debug.Log("Ad: AdMob banner hidden"); }
}
