/*
 * Runs the lobby menu. After a short delay it makes sure one UserData copy exists and applies the
 * saved sound setting. Then each left click is raycast against the button colliders and matched by
 * object name. Most buttons play klip and start Button_anim, and a matching stopAnim method
 * invoked one second later sets the animation back to default and carries out the action: toggle
 * sound, load a scene, open a store page or quit. The clickedObj index order must match the
 * buttons each stopAnim method resets, and Reset also shows the next ad in a rotation saved in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class Lobby : MonoBehaviour
{
	public GUISkin menuSkin;
	public GameObject userData;
	public LevelInfo[] slotData;
	public Vector2 buttonSize;
	public Texture lockTexture;
	public Vector2 lockSize;
	public Vector2 lockOffset;
	private int menuNumber;
	private float pageOffset;
	private float pageNumber;
	public GameObject[] clickedObj;
	public GameObject[] reklamy;
	public AudioClip klip;
	public Sprite[] zvuky;
	private int soundd;
	public RaycastHit hit;

	public IEnumerator Start () {
		// Start is a coroutine, so everything below runs after a 0.1 second wait.
		yield return new WaitForSeconds(0.10f);
		// Instantiate gives copies a (Clone) suffix, so this finds a UserData copy spawned earlier
		// and avoids spawning a second one.
		GameObject data = GameObject.Find("UserData(Clone)");

		if(data == null)
		{
			Instantiate(	userData, transform.position * 2, transform.rotation );
		}
		// On first run, sound defaults to on (1) and the ad rotation starts at index 0.
		if (!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetInt("Sound", 1);
			PlayerPrefs.SetInt("ad",0); 
			soundd = PlayerPrefs.GetInt("Sound");
		}else soundd = PlayerPrefs.GetInt("Sound");


		// zvuky is indexed by the sound value, so it needs at least two sprites: index 0 for muted
		// and index 1 for full volume.
		if(soundd == 1 ){

			AudioListener.volume = 1; 
			clickedObj[5].GetComponent<SpriteRenderer>().sprite = zvuky[soundd];

		}else{ 
			AudioListener.volume = 0;
			clickedObj[5].GetComponent<SpriteRenderer>().sprite = zvuky[soundd];
		}
	}

	public void Update () {


		// camera and audio are the legacy component shortcuts on this object. The ray goes from
		// the mouse through its camera and is tested up to 100 units.
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast (ray, out hit, 100)) {
			// Buttons are matched by GameObject name, so renaming an object in the scene unhooks
			// its action.
			if(hit.collider.gameObject.name == "Play") {
				audio.PlayOneShot(klip);
				hit.collider.gameObject.GetComponent<Animator>().Play("Button_anim");
				// The one-second delay lets Button_anim play before stopAnim1 loads the scene.
				Invoke("stopAnim1",1);
			}
			if(hit.collider.gameObject.name == "More games") {
				audio.PlayOneShot(klip);
				hit.collider.gameObject.GetComponent<Animator>().Play("Button_anim");
				Invoke("stopAnim2",1);
			}
			if(hit.collider.gameObject.name == "bubble_pok1") {
				audio.PlayOneShot(klip);
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game1");
			}
			if(hit.collider.gameObject.name == "Exit") {
				audio.PlayOneShot(klip);
				hit.collider.gameObject.GetComponent<Animator>().Play("Button_anim");
				Invoke("stopAnim3",1);
			}
			if(hit.collider.gameObject.name == "Rate") {
				audio.PlayOneShot(klip);
				clickedObj[4].GetComponent<Animator>().Play("Button_anim");
				Invoke("stopAnim5",1);
			}

			// Deleting "Coins" makes LoadUserInfo() treat the save as a new game, so coins return to
			// 1000 and level and experience are also reset.
			if(hit.collider.gameObject.name == "Reset") {
				showAd();
				audio.PlayOneShot(klip);
				hit.collider.gameObject.GetComponent<Animator>().Play("Button_anim");
				PlayerPrefs.DeleteKey("Coins");
				// This calls LoadUserInfo() on the assigned userData object, which may differ from
				// the clone spawned at start.
				userData.GetComponent<UserData>().LoadUserInfo();
				Invoke("stopAnim4",1);
			}
			if(hit.collider.gameObject.name == "Zvuk") { 
				audio.PlayOneShot(klip);
				clickedObj[5].GetComponent<Animator>().Play("Button_anim");
				Invoke("stopAnim0",1);
			}

		}

	}

	/// <summary>
	/// Shows an ad through reklamy[i], where i is the saved "ad" value, and then saves the next
	/// index: 0 goes to 1, 1 to 2, and 2 back to 0. Each slot needs its matching component or
	/// ShowUnityAd receiver.
	/// </summary>
	public void showAd(){

		int adIndex = PlayerPrefs.GetInt("ad");
		if(adIndex == 0) reklamy[adIndex].GetComponent<Applovin_example>().showAddFullScreen();
		else if(adIndex == 1) reklamy[adIndex].GetComponent<Charboost>().ShowCharboostAd();
		else if(adIndex == 2) reklamy[adIndex].SendMessage("ShowUnityAd"); 
		adIndex ++;
		if(adIndex >2) adIndex = 0;
		PlayerPrefs.SetInt("ad",adIndex); 

	}

	/// <summary>
	/// Toggles sound: 1 becomes 0 with the listener muted, and 0 becomes 1 at full volume. The
	/// choice is saved under "Sound" so the next Start restores it.
	/// </summary>
	public void stopAnim0() {
		clickedObj[5].GetComponent<Animator>().Play("default");
		if(soundd == 1 ){
			soundd = 0;
			AudioListener.volume = 0; 
			clickedObj[5].GetComponent<SpriteRenderer>().sprite = zvuky[soundd];
			PlayerPrefs.SetInt("Sound",soundd);
		}else{ 
			soundd = 1;
			AudioListener.volume = 1;
			clickedObj[5].GetComponent<SpriteRenderer>().sprite = zvuky[soundd];
			PlayerPrefs.SetInt("Sound",soundd);
		}
	}
	/// <summary>
	/// Each stopAnim method resets the Animator on its own clickedObj slot: 0 Play, 1 More games, 2
	/// Exit, 3 Reset, 4 Rate, 5 Zvuk.
	/// </summary>
	public void stopAnim1() {
		clickedObj[0].GetComponent<Animator>().Play("default");
		Application.LoadLevel("CherryPop");



	}
	public void stopAnim2() {
		clickedObj[1].GetComponent<Animator>().Play("default");

		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
	}
	public void stopAnim3() {
		clickedObj[2].GetComponent<Animator>().Play("default");
		Application.Quit(); 
	}
	/// <summary>
	/// After a reset this continues into the same scene as Play.
	/// </summary>
	public void stopAnim4() {
		clickedObj[3].GetComponent<Animator>().Play("default");
		Application.LoadLevel("CherryPop"); 
	}
	public void stopAnim5() {
		clickedObj[4].GetComponent<Animator>().Play("default");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.game2");
	}
}
