/*
 * Keeps the player's coins, level and experience in PlayerPrefs and shows them on three TextMeshes
 * and an experience bar. LoadUserInfo writes defaults when there is no save and then reads
 * everything back. AddCoins and AddExperience change the values and save them, while
 * UpdateUserInfo saves the core values and refreshes the text. Update counts the shown total,
 * fluxCoins, up toward coins and plays the first audioInfo clip while it counts.
 */
using UnityEngine;

public class UserData : MonoBehaviour
{
	public TextMesh coinText;
	public TextMesh levelText;
	public TextMesh expText;
	public SpriteRenderer expBar;


	public AudioInfo[] audioInfo;

	//SaveData
	[HideInInspector]
	public float coins;
	[HideInInspector]
	public float fluxCoins;
	[HideInInspector]
	public int level;
	[HideInInspector]
	public float experience;
	[HideInInspector]
	public float lastLevelExperience;
	[HideInInspector]
	public float experienceToLevel;
	[HideInInspector]
	public int incrementMuliplier;

	/// <summary>
	/// LoadUserInfo() runs in both Awake and Start, so the loaded values are set before other Start
	/// methods run and then read again.
	/// </summary>
	public void Awake() { LoadUserInfo(); }
	public void Start() { LoadUserInfo(); }
	public void LoadUserInfo()
	{
		if(!PlayerPrefs.HasKey("Coins"))
		{
			//new game, reset all data
			//save gameinfo

			PlayerPrefs.SetFloat("Coins", 1000);
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetFloat("Experience", 0);
			PlayerPrefs.SetFloat("LastLevelExperience", 0);
			PlayerPrefs.SetFloat("ExperienceToLevel", 1000);
		}
		if(PlayerPrefs.HasKey("Coins"))
		{
			coins = PlayerPrefs.GetFloat("Coins");
			level = PlayerPrefs.GetInt("Level");
			experience = PlayerPrefs.GetFloat("Experience");
			lastLevelExperience = PlayerPrefs.GetFloat("LastLevelExperience");
			experienceToLevel = PlayerPrefs.GetFloat("ExperienceToLevel");
		}
		
		// Setting fluxCoins to coins stops Update from counting up after a load.
		fluxCoins = coins;
		
		float curLevel = experience - lastLevelExperience;
		float toNextLevel = experienceToLevel - lastLevelExperience;
		// Bar width is the progress through the current level, scaled to 148.5. For example,
		// experience 1500 with last 1000 and next 2000 gives 500/1000 × 148.5 = 74.25.
		float expPercent = (curLevel / toNextLevel) * 148.5f;
		
		Vector3 barScale = expBar.transform.localScale;
		barScale.x = expPercent;
		expBar.transform.localScale = barScale;
		
		UpdateUserInfo();
		coinText.text = PlayerPrefs.GetFloat("Coins").ToString("n2");
		levelText.text = PlayerPrefs.GetInt("Level").ToString();
		expText.text = experience.ToString("n0") + " / " + experienceToLevel.ToString("n0");
	}
	public void Update()
	{
		// Counts up at incrementMuliplier per second, as set by AddCoins. The sound starts only
		// when nothing is playing, and the clip and volume are swapped only if a different clip is
		// loaded.
		if(fluxCoins < coins)
		{
			fluxCoins = Mathf.MoveTowards(fluxCoins, coins, incrementMuliplier * Time.deltaTime );
			coinText.text = fluxCoins.ToString("n2");
			
			//if smooth update sound isnt playing
			if(audio.isPlaying == false)
			{
				//play sound
				if(audioInfo.Length > 0)
					if(audio.clip != audioInfo[0].audioClip)
					{
						audio.clip = audioInfo[0].audioClip;
						audio.volume = audioInfo[0].audioVolume;
					}
				audio.Play();
			}
		}

		// A drop in coins skips the animation and shows the new total at once.
		if(fluxCoins > coins)
			fluxCoins = coins;

		// Clearing loop lets a looping clip end after its current pass instead of repeating.
		if(fluxCoins == coins)
			//need to stop and reset sound file
			if(audio.loop)
				audio.loop = false;
	}

	public void AddCoins( float amount, bool increment, int speed)
	{
		coins += amount;
		
		// speed is multiplied by ten to give coins per second. For example, speed 5 counts a 200
		// win up over 4 seconds.
		incrementMuliplier = speed*10;

		PlayerPrefs.SetFloat("Coins", coins);//save
		
		//do we want to animate coin adding?
		if(!increment)
			fluxCoins = coins;
		
		//UserInfo
		UpdateUserInfo();
	}
	public void AddExperience( float amount )
	{
		experience += amount;
		
		PlayerPrefs.SetFloat("Experience", experience);//save
		
		// At most one level is gained per call, and each threshold doubles: 1000, 2000, 4000. For
		// example, 900 + 200 = 1100 gives level 2, lastLevelExperience 1000 and experienceToLevel
		// 2000.
		if(experience >= experienceToLevel)
		{
			level ++;
			
			lastLevelExperience = experienceToLevel;
			experienceToLevel = experienceToLevel*2;
			
			PlayerPrefs.SetInt("Level", level);
			PlayerPrefs.SetFloat("LastLevelExperience", lastLevelExperience);
			PlayerPrefs.SetFloat("ExperienceToLevel", experienceToLevel);
			
		}
		
		UpdateUserInfo();
		
		float curLevel = experience - lastLevelExperience;
		float toNextLevel = experienceToLevel - lastLevelExperience;
		float expPercent = (curLevel / toNextLevel) * 148.5f;
		
		Vector3 barScale = expBar.transform.localScale;
		barScale.x = expPercent;
		expBar.transform.localScale = barScale;
		
		// If experience also passes the new threshold, the ratio exceeds 1 and the bar can grow
		// past 148.5, so it is capped at 180.
		if(expBar.transform.localScale.x >= 180)
		{
			barScale = expBar.transform.localScale;
			barScale.x = 180;
			expBar.transform.localScale = barScale;
		}
	}
	/// <summary>
	/// Only coins, level and experience are saved here. The two threshold keys are saved by
	/// AddExperience and by the new-game branch of LoadUserInfo.
	/// </summary>
	public void UpdateUserInfo()
	{
		PlayerPrefs.SetFloat("Coins", coins);
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetFloat("Experience", experience);
			
		coinText.text = fluxCoins.ToString("n2");
		levelText.text = level.ToString();
		expText.text = experience.ToString("n0")+" / "+experienceToLevel.ToString("n0");

	}
}
