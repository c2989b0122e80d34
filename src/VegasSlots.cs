using UnityEngine;
using System.Collections;

[System.Serializable]
[ExecuteInEditMode]
public class VegasSlots : MonoBehaviour
{

	//VERY IMPORTANT !!!

	//Since Unity 3.5 has sprite renderers, but does not have pivot points, I couldn't fully make the icons bounce correctly.
	//Because of this, I need to know the size of each icon. The "size" variable is automatically calculated for each icon
	//when they are created.

	//Because of the lack of pivots I was unable to change the size of the icons when entering / exiting a bonus reel.
	#region Variables

	[System.Serializable]
	public enum PayoutOrder { fromLeft, fromRight }
	public PayoutOrder payoutOrder;

	/// <summary>
	/// Length of the shortest reel; the visible window needs at least three slots.
	/// </summary>
	[Range(3, 100)]
	public	int				iconsPerReel;
	int prevIconCount;

	[Range(3, 20)]
	public	int				iconsPerReelDifference;
	[Range(0, 5)]
	public	float			iconSize;

	[Range(50, 200)]
	public	float			spinSpeed;
	[Range(0, 5)]
	public	int				reboundAmount;
	[Range(0, 50)]
	public	int				reboundSpeed;

	/// <summary>
	/// Bet steps are indexed by currentBet, which cycles from 0 to maxBet, so maxBet must stay
	/// below the length of this array.
	/// </summary>
	public	float[]			betAmounts = new float[18] {0.1f, 0.25f, 0.5f, 1f, 2f, 5f, 10f, 15f, 20f, 25f, 50f, 100f, 150f, 200f, 250f, 300f, 500f, 1000f};

	[HideInInspector] public int tempScatter;
	[Range(0, 20)]
	public	int				scatterSize;
    public	ParticleSystem	coinShower;
    public	AudioSource		specialAudio;
    public	GameObject		scatterObject;
    public	TextMesh		scatterCountObject;

    public	IconInfo[]		iconInfo;
    public	AudioInfo[]		audioInfo;
    public	LinesInfo		linesInfo;
    public	ButtonInfo[]	buttonInfo;
    public	DisplayInfo[]	displayInfo;
    public	BonusInfo		bonusInfo;
	
	public	Texture2D		payTableImage;


	[HideInInspector] public ReelInfo[] reelInfo;
	[HideInInspector] public GameObject lines;

	bool displayWinningEffects;

	[HideInInspector] public int tempBonusState;
    bool scatterSpinning;
    int scattersLeft;

	float bonusWinnings;

	/// <summary>
	/// Upper end of the bet index, wrapping back to 0 in IncreaseBet.
	/// </summary>
	[Range(3, 17)]
	public	int	maxBet;

	bool inBonusGame;
	bool generatingLine;
	bool showPayTable;

	UserData userData;

	[HideInInspector] public bool spinning;
	bool iconsSet;

	int		lineCount;
	int[]	prevFaceIcons;
	int[]	faceIcons;
	int[]	faceSprites;
	Vector3[] linePositions = new Vector3[15];

	float curSpinSpeed;
	float scatterTimer;
	float effectsTimer;
	float totalPayout;
	float targetPos;

	/// <summary>
	/// Index into betAmounts, not an amount: 3 selects the fourth entry.
	/// </summary>
	int currentBet = 3;

	float fadeValue = 1;

	int picks;
	bool touching;
	bool Moved;
	int CounterAkce;

	#endregion

	public Sprite[] sprajty;
	public Sprite[] sprajty2;
	public RaycastHit hit;
	public GUIStyle customGuiStyle;
	public GameObject userData2;
	public GameObject pokerka;
	public GameObject chartBoooost;
	public GameObject love;
	public GameObject adddmob;
	public GameObject bonusovaKamera;
	public GameObject payTab;
	public int counter;

	public AudioClip klip;
	public AudioClip klip2;
	public AudioClip klip3;

	public GameObject[] noty;
	public GameObject xp;
		
	public GameObject[] clickObj;

	bool freeSpinsActive;
	public GameObject[] reklamy;
	public Sprite[] spiny;
	bool autospin;
	public GameObject spinTlacitko;
	bool spinMove;

	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StartCoroutine (showAdd () );
	}

	public void spinovani()
	{

			Spin (lineCount*betAmounts[currentBet]);


		GetComponent<AudioSource> ().PlayOneShot (klip);
		UpdateText ();
	}


	void Awake()
	{
		
		#region Other
		
		//Caching this should improve performance since we are doing it a lot.
		
		GameObject tempObj = GameObject.Find("UserData(Clone)");
		if(tempObj == null){
					
			Instantiate(userData2,transform.position,transform.rotation);
						
				}
		
		
		if (PlayerPrefs.GetInt("Sound") == 1)
			AudioListener.volume =  1;
		else{
			AudioListener.volume = 0;
		}

		
		if(GameObject.FindWithTag("Player"))
			userData = GameObject.FindWithTag("Player").GetComponent<UserData>();
		#endregion

		#region Initiate Game Elements
		scatterObject.SetActive(false);

		coinShower.enableEmission = false;

		GenerateNewReels();																					//Generate inital reels.

		for(int ID = 0; ID < reelInfo.Length; ID++)
			RepositionReel(ID, reelInfo[ID].targetPosition);

		GenerateLineInfo();
		
		lineCount = linesInfo.lineInfo.Length;																//Set line count to max
		#endregion


		#region Initiate Button Settings

		UpdateText();																						//Set all Gui text (bet, lineCount etc) to current values
		iconsSet = true;																					//Bool for reel stuff..
		fadeValue = 1;
		#endregion

	}

	public void changeSpinMove()
	{
		spinMove = false;
	}
	
	#region Update
	void Update()
	{
		// A drag longer than five moved frames counts as a swipe, started on release.
		if (Input.touchCount > 0)
			if (Input.GetTouch(0).phase == TouchPhase.Began)
		{
			CounterAkce = 0;
		}

		if (Input.touchCount > 0)
			if (Input.GetTouch(0).phase == TouchPhase.Moved && !autospin && !spinMove)
		{
			CounterAkce ++;
				if (CounterAkce > 5)
				Moved = true;
		}

		if (Input.touchCount > 0)
			if (Input.GetTouch (0).phase == TouchPhase.Ended && Moved) {
			
			Moved = false;
			CounterAkce = 0;
			// spinMove blocks new swipes for three seconds, reset by changeSpinMove.
			spinMove = true;	
			spinovani ();	
			Invoke("changeSpinMove", 3);
				}

			if (Input.GetKeyDown (KeyCode.Escape)) {
					StartCoroutine (showAdd ());
			Invoke("Lobby2",0.3f);

		
		}



				Ray ray = camera.ScreenPointToRay(Input.mousePosition);

				if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100) && hit.collider.gameObject.name == "Pay table2") {
						StartCoroutine (showAdd ());


			payTab.SetActive (false);
				}
		

		// Changing iconsPerReel in the inspector rebuilds the reels, since this also runs in edit
		// mode.
		if(prevIconCount != iconsPerReel)
			GenerateNewReels();

		if(generatingLine)
			GenerateNewLine();

		if(Input.GetMouseButtonDown(0))
		{
			if(!inBonusGame)															//If we are not in a bonus game then register clicks
				Click(Input.mousePosition);

           		if(inBonusGame && picks > 0)																			//If in a bonus game then register picks
                		ClickBonus(Input.mousePosition);
		}

		if(Input.touchCount > 0 && !touching)
		if(Input.GetTouch(0).phase == TouchPhase.Began && !touching){
			touching = true;
			if(!inBonusGame)															//If we are not in a bonus game then register clicks
                		Click(Input.GetTouch(0).position);

                		if(inBonusGame && picks > 0)
                    		ClickBonus(Input.GetTouch(0).position);
		}
		
		// Three or four fingers clear the touch latch; otherwise only the first touch after
		// startup is handled.
		if ((Input.touchCount == 3 || Input.touchCount == 4 )&& touching)
			touching = false;


        foreach(SpriteRenderer objects in bonusInfo.fadeObjects)
            if(objects.color.a != fadeValue)
            {
               Color tempC = objects.color;
                tempC.a = Mathf.MoveTowards(objects.color.a, fadeValue, Time.deltaTime);
                objects.color = tempC;
            }

		if(inBonusGame)
			if(bonusInfo.bonusBackground.audio.volume != (1 - fadeValue))
				bonusInfo.bonusBackground.audio.volume = Mathf.MoveTowards(bonusInfo.bonusBackground.audio.volume, 1 - fadeValue, Time.deltaTime);
		
        if(spinning == true)												//If we are currently spinning..
            {
					// Spin speed eases from 0 towards spinSpeed each frame; reset to 0 when reel
					// five stops.
					curSpinSpeed = Mathf.Lerp(curSpinSpeed, spinSpeed, Time.deltaTime);		//Once spinning lerp the reels to at a given speed
                for(int ID = 0; ID < 5; ID++)
                {
                    if(reelInfo[ID].spinning){
						Vector3 reelPos = reelInfo[ID].reel.transform.position;
						// Reels overshoot the target by reboundAmount, then ease back up in the
						// loop below.
						reelPos.y = Mathf.MoveTowards(reelPos.y, reelInfo[ID].targetPosition - reboundAmount, curSpinSpeed*Time.deltaTime);
						reelInfo[ID].reel.transform.position = reelPos;
                    }

                    // Exact float match is reached because MoveTowards lands on the target.
                    if (reelInfo[ID].reel.transform.position.y == reelInfo[ID].targetPosition - reboundAmount && reelInfo[ID].spinning)
                        StopReel(ID);
                }
	        }
	            
		if(displayWinningEffects == true)													//If we won then display a colour around winning lines
		{ 

			if(userData.fluxCoins != userData.coins && !coinShower.enableEmission) //Play some coin fountains!
				coinShower.enableEmission = true;
			
			if(userData.fluxCoins == userData.coins && coinShower.enableEmission)
				coinShower.enableEmission = false;

			effectsTimer += Time.deltaTime;
            foreach(LineInfo lines in linesInfo.lineInfo)
				if(lines.winner == true)
				{
					// Winning lines blink: shown for the first 0.75 s of each second.
					if(effectsTimer < 0.75f)
						if(!lines.lineParent.activeSelf) 
							lines.lineParent.SetActive(true);
					
					if(effectsTimer > 0.75f)
					{
						if(lines.lineParent.activeSelf)
							lines.lineParent.SetActive(false);

						if(effectsTimer >= 1)
							effectsTimer = 0;
					}
				}
		}
		
		// scattersLeft is only set after the reels stop, so this waits until then.
		if(scattersLeft > 0)													//If we have scattered (2+ scatters in view), then engage scatters!
			{
			if(scatterCountObject.text != scattersLeft.ToString())
				scatterCountObject.text = scattersLeft.ToString();
			
			if(!inBonusGame && tempBonusState == 0)
				EngageScatters();
				
			}
		
        for(int ID = 0; ID < reelInfo.Length; ID++)
            if(reelInfo[ID].spinning == false)
            if(reelInfo[ID].reel.transform.position.y < reelInfo[ID].targetPosition)
            {
                Vector3 reelPos = reelInfo[ID].reel.transform.position;
                reelPos.y = Mathf.Lerp(reelPos.y, reelInfo[ID].targetPosition, reboundSpeed * Time.deltaTime);
                reelInfo[ID].reel.transform.position = reelPos;
            }

	}
	#endregion
	
	#region Check For Animated Icons
    public IEnumerator CheckForAnimatedIcons(int ID1, int ID2)
    {
        SlotInfo info = reelInfo[ID1].slotOrder[ID2];
       
        	if(info.canAnimate && iconInfo[info.ID].spriteAnimation.Length > 0)
            {
                for(int i = 0; i < iconInfo[info.ID].spriteAnimation.Length; i++)
                {
				
                	if(iconInfo[info.ID].spriteAnimation[i] != null && info.sprite)
						info.sprite.GetComponent<SpriteRenderer>().sprite = iconInfo[info.ID].spriteAnimation[i];

                    if(!spinning)
					{
						// The field is used as seconds between frames despite its name.
						yield return new WaitForSeconds(iconInfo[info.ID].animatedFramesPerSecond);

						if(!spinning && i == iconInfo[info.ID].spriteAnimation.Length - 1)
                        {
							info.sprite.GetComponent<SpriteRenderer>().sprite = iconInfo[info.ID].spriteAnimation[0];
                            info.canAnimate = false;
						}
					}
                }
            }
        }
	#endregion
	
	#region Update Text
    public void UpdateText()
	{
		foreach(DisplayInfo info in displayInfo)																//With each DisplayInfo...
			gameObject.SendMessage("Update" + info.functionType.ToString(), info.textObject);					//Update all of the text with the correct values
			
	}
	
	#region Update Line Count / Bet Amount / Total Win / Total Bet
    public void UpdateLineCount(TextMesh text)
        {
        	text.text = lineCount.ToString();
		}
	
	public void UpdateBetAmount(TextMesh text)
        {
        	text.text = betAmounts[currentBet].ToString();
        }

    public void Lobby()
    {
		StartCoroutine (showAdd ());
		GetComponent<AudioSource>().PlayOneShot(klip);
		Invoke("Lobby2",0.3f);
		
		clickObj [0].GetComponent<SpriteRenderer>().sprite = sprajty[4];
	}

	public void Lobby2(){
		clickObj [0].GetComponent<SpriteRenderer>().sprite = sprajty2[4];
		Application.LoadLevel ("Lobby"); 

			}

	public void PayTable()
    {
		GetComponent<AudioSource>().PlayOneShot(klip);
		payTab.SetActive (true);		
		Invoke("PayTable2",0.1f);
		clickObj [5].GetComponent<SpriteRenderer>().sprite = sprajty[2];
	}

	public void PayTable2(){
	clickObj [5].GetComponent<SpriteRenderer>().sprite = sprajty2[2];
	}

	// The one setting kept is the sound, the same "Sound" flag that the lobby's sound button flips.
	public void Settings()
	{
		GetComponent<AudioSource>().PlayOneShot(klip);
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			PlayerPrefs.SetInt("Sound", 0);
			AudioListener.volume = 0;
		}else{
			PlayerPrefs.SetInt("Sound", 1);
			AudioListener.volume = 1;
		}
	}
				
	public void UpdateTotalWin(TextMesh text)
	{
		if(totalPayout == 0)
			text.text = string.Empty;
		else
			text.text = totalPayout.ToString();
	}

    public void UpdateTotalBet(TextMesh text)
        {
			float total = (lineCount * betAmounts[currentBet]);
			text.text = total.ToString();
		}

    public void DarkenButtons()
        {
		foreach(ButtonInfo info in buttonInfo)
			if(info.functionType != ButtonInfo.FunctionType.PayTable && info.functionType != ButtonInfo.FunctionType.Lobby && info.functionType != ButtonInfo.FunctionType.Settings)
            if(info.sprite != null)
            if(info.sprite.GetComponent<SpriteRenderer>().material.color != Color.gray)
				info.sprite.GetComponent<SpriteRenderer>().material.color = Color.gray;
	}
	
    public void LightenButtons()
        {
		foreach(ButtonInfo info in buttonInfo)
            if(info.sprite != null)
            if(info.sprite.GetComponent<SpriteRenderer>().material.color != Color.white)
				info.sprite.GetComponent<SpriteRenderer>().material.color = Color.white;
			}
	#endregion
	#endregion

	#region Clicking / Click On Bonus Object
    public void Click(Vector3 position)
    {
		Ray ray = camera.ScreenPointToRay(position);
		if(Physics.Raycast(ray, out hit, 100))												//Fire a ray from Mouse/Touch position and do a raycast
		{
            for(int ID = 0; ID < buttonInfo.Length; ID++)									//With each button info check if we hit it's transform
			if(buttonInfo[ID].sprite != null)
                if(hit.transform == buttonInfo[ID].sprite.transform)
				{
                	if(buttonInfo [ID].functionType == ButtonInfo.FunctionType.Spin) {
                			if (autospin) {
									autospin = false;
                        		spinTlacitko.GetComponent<SpriteRenderer>().sprite= spiny [0];
                        			CancelInvoke ("spinovani");
								} else {
									autospin = true;
                       		spinTlacitko.GetComponent<SpriteRenderer>().sprite= spiny [1];
									InvokeRepeating ("spinovani",0,4.5f);
                        }
                	}
                	
                	if(buttonInfo [ID].functionType != ButtonInfo.FunctionType.Spin) {
                			 // The button type name must match a public method on this class with
                			 // no arguments.
                			 Invoke(buttonInfo[ID].functionType.ToString(), 0);		//If we have hit a button then run the corresponding function (Spin, IncreaseLines etc..)
						 }
				}
        }
    }

    public void ClickBonus(Vector3 position)
    {
		Ray ray = bonusInfo.bonusCamera.ScreenPointToRay(position);
		RaycastHit hit = new RaycastHit();
		if(Physics.Raycast(ray, out hit, 100))												//Fire a ray from Mouse/Touch position into our bonus camera
			if(hit.transform.tag == "Item")													//We have selected an item in a bonus reel
			{
			if(audioInfo.Length > 6)															//We have play a clicking sound when selecting an item
			if (audioInfo[6].audioClip != null){
				bonusInfo.bonusCamera.audio.volume = audioInfo[6].audioVolume;
				bonusInfo.bonusCamera.audio.PlayOneShot(audioInfo[6].audioClip);
			}
			
			bonusWinnings += hit.collider.GetComponent<BonusObjectValue>().Value;				//Add the winnings from the bonus item we have chosen
			hit.collider.GetComponent<BonusObjectValue>().displayValue = true;					//Display the texture on screen of how much value we have won
			hit.collider.GetComponent<SpriteRenderer>().enabled = false;						//Disable the sprite
			hit.collider.enabled = false;														//Disable the collider
			picks -= 1;																			//Take away 1 pick
			bonusInfo.bonusAmountText.text = picks.ToString();									//Update how many picks we have
			
			StartCoroutine(CheckPicks());														//Check how many picks are left
			}
	}
	#endregion
	
	#region Reel Stuff (Spin / Sort / Payout / Stop / Scatter)

    public void GenerateNewReels()
        {
        // Order matters: face icons must be saved before the reels are destroyed, and new reels
        // must exist before the face icons can be read from them.
        StorePreviousFaceIcons();
        RemovePreviousReels();
        UpdateAmountOfReels();
        UpdateIconsPerReel();
        PopulateFaceIcons();
		}

    public void MaxBet()
    {
		if(!spinning && !inBonusGame && !scatterSpinning && !freeSpinsActive)
		{
			lineCount = linesInfo.lineInfo.Length;
			currentBet = maxBet;
		
			Spin(lineCount*betAmounts[currentBet]);
		
			GetComponent<AudioSource>().PlayOneShot(klip);
		
			UpdateText();
			SetVisuals();
			Invoke("MaxBet2",0.1f);
			clickObj [6].GetComponent<SpriteRenderer>().sprite = sprajty[3];
		}
	}

	public void MaxBet2(){
		clickObj [6].GetComponent<SpriteRenderer>().sprite = sprajty2[3];
	}
	

	public void Spin(float Deduction)
    {
		if(!spinning && !inBonusGame && !scatterSpinning && userData)
		{
			// A stake larger than the balance plays the refusal sound and leaves every spin state
			// unchanged.
			if(Deduction <= userData.coins)
			{
				GetComponent<AudioSource>().PlayOneShot(klip);
			
			effectsTimer = 0;
			totalPayout = 0;
            displayWinningEffects = false;
			coinShower.enableEmission = false;
					
			DarkenButtons();
			UpdateText();


			if(audioInfo.Length > 0)
			if (audioInfo[0].audioClip != null){
				
					GetComponent<AudioSource>().volume = audioInfo[0].audioVolume;
					GetComponent<AudioSource>().PlayOneShot(audioInfo[0].audioClip);
				}

					// The stake comes off before the spin and fluxCoins is snapped to it, so the
					// counting animation starts from the new balance.
					userData.coins -= Deduction;
					userData.fluxCoins = userData.coins;
					// Experience is granted from the bet size even on a free scatter spin, where
					// the deduction passed in is 0.
					userData.AddExperience(betAmounts[currentBet]*lineCount);
			


			// The outcome is fixed here, before the reels move: new reels are built and paid out
			// at once, and the spin animation only reveals it.
			GenerateNewReels();
            // Payout needs the new faceIcons, so it must follow GenerateNewReels.
            CalculatePayout();

            spinning = true;

            // Loops assume exactly five reels, matching UpdateAmountOfReels.
            for(int ID = 0; ID < 5; ID++)
			{	
				reelInfo[ID].spinning = true;
				// audioInfo[1] is read without a length check, so at least two AudioInfo entries
				// are required before a spin.
				reelInfo[ID].reel.audio.volume = audioInfo[1].audioVolume;
				reelInfo[ID].reel.audio.rolloffMode = AudioRolloffMode.Linear;
				reelInfo[ID].reel.audio.panLevel = 0;
			}
		}else {
                GetComponent<AudioSource>().PlayOneShot(klip2);


			}

			if(!spinMove)
				clickObj[7].GetComponent<SpriteRenderer>().sprite = spiny[1];

		counter++;

		
		}
        	// This check runs even when the spin was refused, so every 70 spin calls that passed
        	// the first guard show an ad.
        	if (counter >= 70) {
			counter = 0;
			StartCoroutine (showAdd ());	
		}
	}

		public IEnumerator showAdd() {
			yield return new WaitForSeconds (0.2f); 
		// Ad providers rotate in the order 0, 1, 2 and the next index is saved so the rotation
		// continues after restarting.
		int poradie = PlayerPrefs.GetInt ("ad");

			if(poradie == 0) 
				reklamy [poradie].GetComponent<Applovin_example>().showAddFullScreen ();

			if(poradie == 1) 
				reklamy [poradie].GetComponent<Charboost>().ShowCharboostAd (); 

if(poradie == 2) 
reklamy [poradie].SendMessage("ShowUnityAd"); 


poradie++;
			if (poradie >= 3)
				poradie = 0;
			PlayerPrefs.SetInt ("ad", poradie);
					}

	public void Spin2()
    {
		clickObj[7].GetComponent<SpriteRenderer>().sprite = sprajty2[5];
	}

    public void StorePreviousFaceIcons()
    {
        // Resize runs before the copy; once iconsSet is true the array is replaced by the
        // faceIcons reference itself, so both names share one array until PopulateFaceIcons
        // resizes faceIcons.
        System.Array.Resize(ref prevFaceIcons, reelInfo.Length * 3);
		
        // Before the first build faceIcons holds nothing useful, so the copy only happens after
        // Awake sets iconsSet.
        if(iconsSet)
            prevFaceIcons = faceIcons;
    }
    
    public void PopulateFaceIcons()
    {
      		// Face icons are stored three per reel, top row first: index ID*3 is the topmost slot,
      		// ID*3+2 the lowest visible one.
      		System.Array.Resize(ref faceIcons, reelInfo.Length * 3);     // 3 should always be the amount of visibls icons on screen
        System.Array.Resize(ref faceSprites, reelInfo.Length * 3);

		for(int ID = 0; ID < reelInfo.Length; ID++)
			{
				// Must match the slot count built in UpdateIconsPerReel, otherwise these indices
				// read the wrong slots or run past the array.
				int tempSpriteCount = ID * iconsPerReelDifference;
				faceIcons[ID*3] = reelInfo[ID].slotOrder[(iconsPerReel + tempSpriteCount) - 1].ID;
				faceSprites[ID*3] = (iconsPerReel + tempSpriteCount) - 1;
				faceIcons[ID*3+1] = reelInfo[ID].slotOrder[(iconsPerReel + tempSpriteCount) - 2].ID;
				faceSprites[ID*3+1] = (iconsPerReel + tempSpriteCount) - 2;
				faceIcons[ID*3+2] = reelInfo[ID].slotOrder[(iconsPerReel + tempSpriteCount) - 3].ID;
				faceSprites[ID*3+2] = (iconsPerReel + tempSpriteCount) - 3;
			}
            
		}
	#endregion
	
	#region Calculate Payout
    public void CalculatePayout()
    {
    tempBonusState = 0;																						//We have payed out our bonus already

        foreach(LineInfo ID in linesInfo.lineInfo)															//Turn off all line parents and reset winning value and winner bool
            {
            ID.lineParent.SetActive(false);																	//This is because they will be altered later
            ID.winningValue = 0;
            ID.winner = false;
			}



		int scatters = 0;																					//Keep track of how many scatters we have for the game
		
		// All fifteen visible slots count, not only those on active lines; a scatter anywhere adds
		// one.
		for(int currentIcon = 0; currentIcon < faceIcons.Length; currentIcon ++)							//Check how many scatters we have in view (cheecky little bugger)
		{
            // While free spins are active, a spin cannot win more free spins.
            if(iconInfo[faceIcons[currentIcon]].iconType == IconInfo.IconType.Scatter && freeSpinsActive == false)	//Add one to our scatter count for each scatter
				scatters += 1;																				//Allows us to payout 3 scatter at left starting postion on reel.
			
			if(currentIcon == faceIcons.Length - 1)															//If we are at the last icon we can check scatter count and add this to our scatters for the game to finalise how many
            if(scatters >= 3)
			{
                // Free spins grow with scatter count times the excess over two: 3 scatters give 3,
                // 4 give 8, 5 give 15.
                int extraScatters = scatters - 2;														//We do -2 because 3 must be in view for pay out anyway..
                tempScatter = scatters * extraScatters;
			}
		}


		// Only the first lineCount lines are evaluated; lines beyond it keep the reset values from
		// the loop above.
		for (int currentLine = 0; currentLine < lineCount; currentLine++) 									//With each line we have already have...
        {
						// Bonus icons must all land on one line; three or more on that line set
						// the pending pick count, and the last such line wins.
						int tempBonusAmount = 0;															//We won't know how many bonuses we have, therefore we must reset and check each line
                		for (int iconOnLine = 0; iconOnLine < 5; iconOnLine++) {							//Check each color combo on the line from left to right

							if (iconInfo [faceIcons [linesInfo.lineInfo [currentLine].lineNumbers [iconOnLine]]].iconType == IconInfo.IconType.Bonus)
								tempBonusAmount = tempBonusAmount + 1;										//For each bonus on the line, add 1 to the tempBonusAmount int
                								if (iconOnLine == 4)
				{
					if(tempBonusAmount >= 3)																//As long as we have 3 or more bonuses we can.....
			{
						tempBonusState = tempBonusAmount;													//Add to our pending bonus.
                        linesInfo.lineInfo[currentLine].winner = true;
			}
				}
			 }

			PayoutInfo payoutInfo = new PayoutInfo();								

				if(payoutOrder == PayoutOrder.fromLeft)
					{
						//Check the color of our first 5 icons
						if (iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[0]]].iconType != IconInfo.IconType.Wild)
						payoutInfo.ID = faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[0]];		// XXX THIS IS OUR ID NUMBER XXX
							//----------------------------------
							//This section does all the wilds bit
						
						if (iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[0]]].iconType == IconInfo.IconType.Wild) {						//Find the first non wild icon..
						
							// Takes the first normal icon after the wilds; if a bonus or scatter
							// comes first, or all five are wild, the leading wild itself is the
							// paid icon.
							for (int it = 1; it < 5; it++){												//Start at number 1 and run to 4
				
								if(iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]]].iconType == IconInfo.IconType.Normal){		//Our first check, are we hitting a normal icon?
									payoutInfo.ID = faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]];									
									it = 4;																//If we hit a normal, that's our payout! now lets set it to 4 so we don't check the rest
									break;																//Also break out of the script don't attempt to run anymore of this wild code.
								}
								
								if (it < 4 && iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]]].iconType == IconInfo.IconType.Wild){ //This sees if we have 5 wilds, keeps our original wild payout, this can be changed to pay out a custom wild.
									continue;															// Crazy cool Skip ahead to the next ID...
								}
								
								if (it == 4 && iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]]].iconType == IconInfo.IconType.Wild){
									payoutInfo.ID = faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[0]];
									break;
								}
								
								
								if (iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]]].iconType == IconInfo.IconType.Bonus || iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]]].iconType == IconInfo.IconType.Scatter)
								{														//Raise your knives shooey we found a Bonus or Scatter, we don't want this to interrupt our payout, set our payout 
	                                	payoutInfo.ID = faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[0]]; 	//to our first icon before it, we then want to break out of our loop.
										it = 4;
										break;
								}
							}
						}
						// Check for each icon consecutively.
						for(int iIcon = 0; iIcon < 5; iIcon++)									
						{
							// Counts the run from reel one: wilds extend it, and any other icon
							// different from ID ends it.
							payoutInfo.amount ++;
							
							if(payoutOrder == PayoutOrder.fromLeft)
							if(iIcon < 4)
							if(payoutInfo.ID != faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[iIcon+1]]) // We break as soon as our next line position does not equal our payout position!!!!
							{
	                        		if (iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[iIcon + 1]]].iconType != IconInfo.IconType.Wild)
								{
									iIcon = 4;
									break;
							}
						}
				}
			}
                			// Mirror of the left-to-right evaluation, reading the line from reel
                			// five towards reel one.
                			if (payoutOrder == PayoutOrder.fromRight)
					{
						//Check the color of our first 5 icons
						if (iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[4]]].iconType != IconInfo.IconType.Wild)
						payoutInfo.ID = faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[4]];		// XXX THIS IS OUR ID NUMBER XXX
							//----------------------------------
							//This section does all the wilds bit
						
						if (iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[4]]].iconType == IconInfo.IconType.Wild) {						//Find the first non wild icon..
						
							for (int it = 3; it > -1; it--){												//Start at number 3 and run down to 0
				
								if(iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]]].iconType == IconInfo.IconType.Normal){		//Our first check, are we hitting a normal icon?
									payoutInfo.ID = faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]];									
									it = 0;																//If we hit a normal, that's our payout! now lets set it to 0 so we don't check the rest
									break;																//Also break out of the script don't attempt to run anymore of this wild code.
								}
								
								if (it > 0 && iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]]].iconType == IconInfo.IconType.Wild){ //This sees if we have 5 wilds, keeps our original wild payout, this can be changed to pay out a custom wild.
									continue;															// Crazy cool Skip ahead to the next ID...
								}
								
								if (it == 0 && iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]]].iconType == IconInfo.IconType.Wild){
									payoutInfo.ID = faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[4]];
									break;
								}
								
								
								if (iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]]].iconType == IconInfo.IconType.Bonus || iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[it]]].iconType == IconInfo.IconType.Scatter)
								{														//Raise your knives shooey we found a Bonus or Scatter, we don't want this to interrupt our payout, set our payout 
	                                	payoutInfo.ID = faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[4]]; 	//to our first icon before it, we then want to break out of our loop.
										it = 0;
										break;
								}
							}
						}
						// Check for each icon consecutively.
						for(int icon = 4; icon > -1; icon--)									
						{
							payoutInfo.amount ++;
							
                			if (icon > 0)
								if (payoutInfo.ID != faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[icon - 1]]) // We break as soon as our next line position does not equal our payout position!!!!
							{
								if (iconInfo[faceIcons[linesInfo.lineInfo[currentLine].lineNumbers[icon - 1]]].iconType != IconInfo.IconType.Wild)
								{
									icon = 0;
									break;
								}
							}
						}
					}
					

					// The 2-of-a-kind value pays a run of two, as the branches below check their counts.
					if(payoutInfo.amount == 2 && iconInfo[payoutInfo.ID].xTwo > 0)													//If we get more than 0 against payout ID then we can Payout..hurah
						if(iconInfo[payoutInfo.ID].iconType == IconInfo.IconType.Normal || iconInfo[payoutInfo.ID].iconType == IconInfo.IconType.Wild)
					{
						// Line win is the icon multiplier times the per-line bet, e.g. xThree 5 at
						// bet 2 pays 10 on that line.
						linesInfo.lineInfo[currentLine].winningValue = iconInfo[payoutInfo.ID].xTwo * betAmounts[currentBet];
						linesInfo.lineInfo[currentLine].winner = true;
						// winningIconIDs hold row indexes, 0 to 2, for each reel in payout order,
						// used later to mark slots to animate.
						linesInfo.lineInfo[currentLine].winningIconIDs = new int[2];
						//Additional stuff for Animation on winning lines
						if(payoutOrder == PayoutOrder.fromLeft)	{
							linesInfo.lineInfo[currentLine].winningIconIDs[0] = (int)linesInfo.lineInfo[currentLine].LineNumbers.firstReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[1] = (int)linesInfo.lineInfo[currentLine].LineNumbers.secondReel;
						}
						if(payoutOrder == PayoutOrder.fromRight)	{
							linesInfo.lineInfo[currentLine].winningIconIDs[0] = (int)linesInfo.lineInfo[currentLine].LineNumbers.fifthReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[1] = (int)linesInfo.lineInfo[currentLine].LineNumbers.forthReel;
						}
					}
					
                			if (payoutInfo.amount == 3)											//Do the same for each line i.e. payout for 3 of a kind
                			{
                			// Matched by icon name: three or more of that icon on a line also
                			// gives 300, 400 or 500 experience.
                			if (iconInfo[payoutInfo.ID].Name == "diamant"){
	                				
	                				xp.GetComponent<Animator>().Play("xp");
	                				Invoke("playD",1.9f);
	                				xp.GetComponent<AudioSource>().PlayOneShot(klip3);
	                				userData.AddExperience(300);
                				}
					if(iconInfo[payoutInfo.ID].iconType == IconInfo.IconType.Normal || iconInfo[payoutInfo.ID].iconType == IconInfo.IconType.Wild)
					{
						linesInfo.lineInfo[currentLine].winningValue = iconInfo[payoutInfo.ID].xThree * betAmounts[currentBet];
						linesInfo.lineInfo[currentLine].winner = true;
						linesInfo.lineInfo[currentLine].winningIconIDs = new int[3];
						if(payoutOrder == PayoutOrder.fromLeft)	{
							linesInfo.lineInfo[currentLine].winningIconIDs[0] = (int)linesInfo.lineInfo[currentLine].LineNumbers.firstReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[1] = (int)linesInfo.lineInfo[currentLine].LineNumbers.secondReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[2] = (int)linesInfo.lineInfo[currentLine].LineNumbers.thirdReel;
						}
						if(payoutOrder == PayoutOrder.fromRight)	{
							linesInfo.lineInfo[currentLine].winningIconIDs[0] = (int)linesInfo.lineInfo[currentLine].LineNumbers.fifthReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[1] = (int)linesInfo.lineInfo[currentLine].LineNumbers.forthReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[2] = (int)linesInfo.lineInfo[currentLine].LineNumbers.thirdReel;
						}
					}
				}
                
				if(payoutInfo.amount == 4)										//Do the same for each line i.e. payout for 4 of a kind
					{
						if(iconInfo[payoutInfo.ID].Name == "diamant"){
							xp.GetComponent<Animator>().Play("xp");
							Invoke("playD",1.9f);
							xp.GetComponent<AudioSource>().PlayOneShot(klip3);
							userData.AddExperience(400);

					}
					if(iconInfo[payoutInfo.ID].iconType == IconInfo.IconType.Normal || iconInfo[payoutInfo.ID].iconType == IconInfo.IconType.Wild)
					{
						linesInfo.lineInfo[currentLine].winningValue = iconInfo[payoutInfo.ID].xFour * betAmounts[currentBet];
						linesInfo.lineInfo[currentLine].winner = true;
						linesInfo.lineInfo[currentLine].winningIconIDs = new int[4];
						if(payoutOrder == PayoutOrder.fromLeft)	{
							linesInfo.lineInfo[currentLine].winningIconIDs[0] = (int)linesInfo.lineInfo[currentLine].LineNumbers.firstReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[1] = (int)linesInfo.lineInfo[currentLine].LineNumbers.secondReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[2] = (int)linesInfo.lineInfo[currentLine].LineNumbers.thirdReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[3] = (int)linesInfo.lineInfo[currentLine].LineNumbers.forthReel;
						}
						if(payoutOrder == PayoutOrder.fromRight)	{
							linesInfo.lineInfo[currentLine].winningIconIDs[0] = (int)linesInfo.lineInfo[currentLine].LineNumbers.fifthReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[1] = (int)linesInfo.lineInfo[currentLine].LineNumbers.forthReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[2] = (int)linesInfo.lineInfo[currentLine].LineNumbers.thirdReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[3] = (int)linesInfo.lineInfo[currentLine].LineNumbers.secondReel;
						}
					}
				}
	
                if(payoutInfo.amount == 5){										//Do the same for each line i.e. payout for 5 of a kind
					if(iconInfo[payoutInfo.ID].Name == "diamant"){
						xp.GetComponent<Animator>().Play("xp");
						Invoke("playD",1.9f);
						xp.GetComponent<AudioSource>().PlayOneShot(klip3);
						userData.AddExperience(500);

					}
					if(iconInfo[payoutInfo.ID].iconType == IconInfo.IconType.Normal || iconInfo[payoutInfo.ID].iconType == IconInfo.IconType.Wild)
					{
						linesInfo.lineInfo[currentLine].winningValue = iconInfo[payoutInfo.ID].xFive * betAmounts[currentBet];
						linesInfo.lineInfo[currentLine].winner = true;
						linesInfo.lineInfo[currentLine].winningIconIDs = new int[5];
						if(payoutOrder == PayoutOrder.fromLeft)	{
							linesInfo.lineInfo[currentLine].winningIconIDs[0] = (int)linesInfo.lineInfo[currentLine].LineNumbers.firstReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[1] = (int)linesInfo.lineInfo[currentLine].LineNumbers.secondReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[2] = (int)linesInfo.lineInfo[currentLine].LineNumbers.thirdReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[3] = (int)linesInfo.lineInfo[currentLine].LineNumbers.forthReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[4] = (int)linesInfo.lineInfo[currentLine].LineNumbers.fifthReel;
						}
						if(payoutOrder == PayoutOrder.fromRight)	{
							linesInfo.lineInfo[currentLine].winningIconIDs[0] = (int)linesInfo.lineInfo[currentLine].LineNumbers.fifthReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[1] = (int)linesInfo.lineInfo[currentLine].LineNumbers.forthReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[2] = (int)linesInfo.lineInfo[currentLine].LineNumbers.thirdReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[3] = (int)linesInfo.lineInfo[currentLine].LineNumbers.secondReel;
							linesInfo.lineInfo[currentLine].winningIconIDs[4] = (int)linesInfo.lineInfo[currentLine].LineNumbers.firstReel;
						}
					}
				}
			}
		}


    public void playD(){
    	xp.GetComponent<Animator>().Play("default");

    	}

    public void StopReel(int key)
        {
            reelInfo[key].spinning = false;														//With each key (reel) we want to stop spinning and play a thud noise
            if(audioInfo.Length > 1)															//If we have extra audio then play our hit noise
                if(audioInfo[1].audioClip != null)
                reelInfo[key].reel.audio.PlayOneShot(audioInfo[1].audioClip);
        
            if(key == 4)																		//If we are on the last reel then we want to check for win and stop spinning
                {
                spinning = false;
                curSpinSpeed = 0;
                audio.Stop();
		
            	float tempPayout = 0;															//Reset any potential payout

                // Sums each active line once; a line marked winner only for bonus has value 0 and
                // adds nothing.
                foreach(LineInfo winInfo in linesInfo.lineInfo)									//Take the potential payout off of any line with a winning value
                if(winInfo.winningValue > 0)
                    tempPayout += winInfo.winningValue;
                    
            
                foreach(LineInfo winInfo in linesInfo.lineInfo)									//If the line is a winning line then we want to check which icon ID's to play animations on
                    if(winInfo.winner == true)
                    {
                    	for(int ID = 0; ID < winInfo.winningIconIDs.Length; ID++)				//With each iconID popuplate the iconInfos("can animate") bool
						{
							if(payoutOrder == PayoutOrder.fromLeft)
								reelInfo[ID].slotOrder[reelInfo[ID].slotOrder.Length - 1 - winInfo.winningIconIDs[ID]].canAnimate = true;
							if(payoutOrder == PayoutOrder.fromRight)
								reelInfo[4-ID].slotOrder[reelInfo[4-ID].slotOrder.Length - 1 - winInfo.winningIconIDs[ID]].canAnimate = true;
						}
						
						// Cleared so a later spin starting from a non-winning state cannot replay
						// old animations.
						winInfo.winningIconIDs = new int[0];
					}
			

					// Free spins are added only once the reels have stopped, and freeSpinsActive
					// then locks bet and line changes until they run out.
					if(tempScatter > 0)	{															//Trigger our scatters as we are now out of the reels.
						scatterTimer = 2;
						scattersLeft += tempScatter;
						tempScatter = 0;
						freeSpinsActive = true;

						if(tempBonusState == 0 && specialAudio)									//Play a special scatter jingle :)
							{
											if(specialAudio.isPlaying)
												specialAudio.Stop ();

												specialAudio.volume = audioInfo[2].audioVolume;

												specialAudio.PlayOneShot(audioInfo[2].audioClip);
							}

					}
					
					// Entering the bonus with picks equal to bonus icons on the line.
					if(tempBonusState > 0){															//Trigger our bonus as we are out of the reels.
						picks = tempBonusState;

						StartCoroutine(BonusFade());
					}

					if(tempPayout > 0)																//Finally payout all the winners.
					{
						AddCoins(tempPayout, true);
						displayWinningEffects = true;
					}

				// Buttons stay dark while free spins are pending; with no scatter run they light
				// up at once.
				if(scattersLeft == 0)																//If we don't have any scatters left then lighten buttons...
					{
					LightenButtons();
					freeSpinsActive = false;

					}
					

                    for (int ID = 0; ID < reelInfo.Length; ID ++)
									{
														//Check for animated ice on visible reels..
								StartCoroutine(CheckForAnimatedIcons(ID , reelInfo[ID].slotOrder.Length-1));
								StartCoroutine(CheckForAnimatedIcons(ID, reelInfo[ID].slotOrder.Length-2));
								StartCoroutine(CheckForAnimatedIcons(ID, reelInfo[ID].slotOrder.Length-3));
            }
                    UpdateText();
				}
            
            }
            
    public void EngageScatters()
    {
        if(scatterObject.activeSelf == false)
        {
            autospin = false;
            spinTlacitko.GetComponent<SpriteRenderer>().sprite= spiny [0];
            CancelInvoke ("spinovani");
            scatterObject.SetActive(true);
        }
					
	        // Free spins count down only while idle; during a spin the timer is held at 3 seconds.
	        if(!spinning && !inBonusGame)
   				scatterTimer -= Time.deltaTime;
        
        if(spinning)
            if(scatterTimer != 3)
                scatterTimer = 3;
					
        if(scatterTimer < 0)
        {
            // Free spins cost nothing: Spin(0) passes the balance check whatever the coins.
            Spin(0);
            scatterTimer = 3;
            scattersLeft -= 1;
		
		
		
            // After the last free spin, automatic spinning is switched on rather than back to the
            // earlier state.
            if(scattersLeft == 0){


                autospin = true;
                spinTlacitko.GetComponent<SpriteRenderer>().sprite= spiny [1];
                InvokeRepeating ("spinovani",0,4.5f);
                scatterObject.SetActive(false);
            }

        }
    }
	#endregion

    public void bonuss()
    {
		gameObject.GetComponent<Camera>().enabled = false;
		
		bonusovaKamera.GetComponent<Camera>().enabled = true;
		pokerka.GetComponent<Animator>().Play("pokerka2");

		for(int x = 0; x < noty.Length; x++)
			noty[x].SetActive(false);

		adddmob.SendMessage("Show");
		adddmob.SendMessage ("callResfresh");
		Invoke("notyy",0.5f);

    }

		public void notyy(){
				pokerka.GetComponent<Animator>().Play("pokerka");
				 bonusovaKamera.audio.Play();
				for(int o =0; o < noty.Length; o++){
					noty[o].SetActive(true);
					noty[o].GetComponent<Animator>().Play("nota");
					}
					 }

	#region Bonus Games
    public IEnumerator BonusFade()
    {
        inBonusGame = true;
		if(scatterObject.activeSelf)
	        	scatterObject.SetActive(false);
		
	adddmob.SetActive (true);
	adddmob.SendMessage ("Load");

	Invoke("bonuss",3);

		bonusInfo.bonusAmountText.text = tempBonusState.ToString();
		RandomArrangement(bonusInfo.winningAmounts);
		if(audio.isPlaying)
			audio.Stop();
		
		if(audioInfo.Length > 3)
			specialAudio.PlayOneShot(audioInfo[3].audioClip);
		
		bonusInfo.bonusText.animation.Play("ShowBonusWord");
        // Matches the delay before the reels hide, giving the bonus word animation time to show.
        yield return new WaitForSeconds(3.1f);

		// Cleared here so the Update check for scatters can engage them after the bonus.
		tempBonusState = 0;
		displayWinningEffects = false;
		coinShower.enableEmission = false;

		foreach(LineInfo lines in linesInfo.lineInfo)
			lines.lineParent.SetActive(false);
		
		// Update fades fadeObjects out and bonus music in towards 1 - fadeValue.
		fadeValue = 0;
		// Snapping fluxCoins stops the coin fountain logic from running under the bonus screen.
		userData.fluxCoins = userData.coins;

		foreach(ReelInfo reels in reelInfo)
			reels.reel.SetActive(false);

		if(audioInfo.Length > 4)
			specialAudio.PlayOneShot(audioInfo[4].audioClip);

		if(audioInfo.Length > 5)
		{
			bonusInfo.bonusBackground.audio.loop = true;
			bonusInfo.bonusBackground.audio.clip = audioInfo[5].audioClip;
			bonusInfo.bonusBackground.audio.Play();
		}

		for(int ID = 0; ID < bonusInfo.bonusItemInfo.Length; ID++)										//With all our chosen price values and reels..
		{
			bonusInfo.bonusItemInfo[ID].@object.renderer.enabled = true;								//Turn on all our prize sprites and colliders
			bonusInfo.bonusItemInfo[ID].@object.collider.enabled = true;
			// Prize values scale with the bet step in use when the bonus starts; winningAmounts
			// must have at least as many entries as bonusItemInfo.
			bonusInfo.bonusItemInfo[ID].@object.GetComponent<BonusObjectValue>().Value = bonusInfo.winningAmounts[ID] * betAmounts[currentBet];
		}
	}
	#endregion
	
	#region Utility
    /// <summary>
    /// Fisher-Yates shuffle in place; with one element or an empty array the loop does nothing.
    /// </summary>
    public void RandomArrangement(float[] values)													//This function simply randomises array values
        {
        for (int i = values.Length - 1; i > 0; i--) {
			// The upper bound is exclusive for the int overload, so r runs from 0 to i.
			int r = Random.Range(0, i + 1);
				float tmp = values[i];
				values[i] = values [r];
				values[r] = tmp;
			}
	}
	#endregion
    
    IEnumerator CheckPicks()
    {
        if(picks == 0)																				//Check if we have run out of picks, if so, end bonus game and payout
        {
			// Short pause so the last picked value can be seen before the bonus closes.
			yield return new WaitForSeconds(1);
			EndBonusGame();
			EndBonusGame2();
		}
	}

	public void EndBonusGame2(){
		gameObject.GetComponent<Camera>().enabled = true;
		bonusovaKamera.GetComponent<Camera>().enabled = false;
		bonusovaKamera.audio.Stop();
		
		foreach(GameObject note in noty)
			note.GetComponent<Animator>().Play("default");
		
		adddmob.SendMessage("Hide");
		adddmob.SetActive (false);

	}

    public void EndBonusGame()
    {
        picks = 0;

			// Every remaining prize is shown, then the next loop hides them all again in the same
			// frame.
			foreach(BonusItemInfo info in bonusInfo.bonusItemInfo)										//Turn off our item info so we cannot play anymore
		{
			info.@object.renderer.enabled = false;
			info.@object.collider.enabled = false;

			info.@object.GetComponent<BonusObjectValue>().displayValue = true;
		}
		
		foreach(BonusItemInfo info in bonusInfo.bonusItemInfo)										//Turn off our item info so we cannot play anymore
		{
			info.@object.GetComponent<BonusObjectValue>().displayValue = false;
			info.valueOpacity = 0;
		}

		if(audioInfo.Length > 7)																	//Play our winning noise
			if(audioInfo[7].audioClip != null)
		{
			specialAudio.audio.volume = audioInfo[7].audioVolume;
			specialAudio.audio.PlayOneShot(audioInfo[7].audioClip);
		}

		inBonusGame = false;																		//Set all of our bonus bools back to normal then payout
		fadeValue = 1.0f;
		// Bonus winnings reach the player only here, after all picks are used.
		AddCoins(bonusWinnings, true);
		displayWinningEffects = true;
		bonusWinnings = 0;
		 
		UpdateText();
		
		if(bonusInfo.bonusBackground.audio.isPlaying)
			bonusInfo.bonusBackground.audio.Stop();

		foreach(ReelInfo reels in reelInfo)
			reels.reel.SetActive(true);
	}
	
	#region Increase/Decrease LayOut
    public void IncreaseLines()
    {
		if(!spinning && !inBonusGame && !scatterSpinning && !freeSpinsActive )
		{
		// Line count wraps between 1 and the number of lines.
		if(lineCount < linesInfo.lineInfo.Length)
			lineCount += 1;
		else	
			lineCount = 1;
			
		UpdateText();
		
		SetVisuals();
		
		GetComponent<AudioSource>().PlayOneShot(klip);
		clickObj[1].GetComponent<SpriteRenderer>().sprite = sprajty[0];
		Invoke("Plusko",0.1f);
		}
	}

	public void Plusko(){
		clickObj[1].GetComponent<SpriteRenderer>().sprite = sprajty2[0];
	}
        
        public void DecreaseLines()
    {
		if(!spinning && !inBonusGame && !scatterSpinning && !freeSpinsActive)
		{
        if(lineCount > 1)
            lineCount -= 1;
		else
                lineCount = linesInfo.lineInfo.Length;

		UpdateText();   
        
		SetVisuals();
		
		GetComponent<AudioSource>().PlayOneShot(klip);
		clickObj[2].GetComponent<SpriteRenderer>().sprite = sprajty[1];
		Invoke("Minusko",0.1f);
		}
	}
	
	public void Minusko(){
		clickObj[2].GetComponent<SpriteRenderer>().sprite = sprajty2[1];
	}
    public void SetVisuals()
    {
		displayWinningEffects = false;
			
		for(int ID = 1; ID < linesInfo.lineInfo.Length + 1; ID++)
			{
		if(ID <= lineCount)
			linesInfo.lineInfo[ID - 1].lineParent.SetActive(true);
		
		if(ID > lineCount)
			linesInfo.lineInfo[ID - 1].lineParent.SetActive(false);
		}
}
        
	#endregion

	#region Increase/Decrease Bet
    public void IncreaseBet()
		{
		if(!spinning && !inBonusGame && !scatterSpinning && !freeSpinsActive)
		{
        	// Bet index wraps from maxBet to 0 and back.
        	if(currentBet == maxBet)
            	currentBet = 0;
        	else
            	currentBet += 1;
        
        	UpdateText();
        
		GetComponent<AudioSource>().PlayOneShot(klip);
		clickObj[3].GetComponent<SpriteRenderer>().sprite = sprajty[0];
		Invoke("Plusko2",0.1f);
		}
	}

	public void Plusko2(){
		clickObj[3].GetComponent<SpriteRenderer>().sprite = sprajty2[0];
	}
        
    public void DecreaseBet()
    	{
		if(!spinning && !inBonusGame && !scatterSpinning && !freeSpinsActive)
		{
		if(currentBet == 0)
			currentBet = maxBet;
		else
            		currentBet -= 1;
       
		UpdateText();
        
		GetComponent<AudioSource>().PlayOneShot(klip);
		clickObj[4].GetComponent<SpriteRenderer>().sprite = sprajty[1];
		Invoke("Minusko2",0.1f);
		}
	}

	public void Minusko2(){
		clickObj[4].GetComponent<SpriteRenderer>().sprite = sprajty2[1];
	}
	#endregion

	public void GenerateLineInfo()																			//Create lines boundaries out of grid (when reel amount is created or can be forced)
	{
        for(int ID1 = 0; ID1 < 5; ID1++)
			for(int ID2 = 0; ID2 < 3; ID2++)
				linePositions[ID1*3 + ID2] = reelInfo[ID1].slotOrder[(reelInfo[ID1].slotOrder.Length-1)-ID2].sprite.transform.position + new Vector3(reelInfo[ID1].slotOrder[(reelInfo[ID1].slotOrder.Length-1)-ID2].size.x / 2, 0, -0.5f);
		
		
			foreach(LineInfo winLines in linesInfo.lineInfo)
			if(winLines.lineParent != null)
		{
			winLines.lineParent.SetActive(false);
			winLines.lineParent.renderer.material = new Material(linesInfo.lineShader);
			winLines.lineParent.renderer.sharedMaterial.color = winLines.thisColor;
			System.Array.Resize(ref winLines.lineNumbers, 5);

			winLines.lineNumbers[0] = (int)winLines.LineNumbers.firstReel;
			// Converts each reel's row to a face index by adding reel * 3.
			winLines.lineNumbers[1] = (int)winLines.LineNumbers.secondReel + 3;
			winLines.lineNumbers[2] = (int)winLines.LineNumbers.thirdReel + 6;
			winLines.lineNumbers[3] = (int)winLines.LineNumbers.forthReel + 9;
			winLines.lineNumbers[4] = (int)winLines.LineNumbers.fifthReel + 12;
			
			// Line label boxes on the right of the reels draw the line from right to left.
			if(winLines.lineBoxPosition.x > 0)
				ReverseLineVisuals(System.Array.IndexOf(linesInfo.lineInfo, winLines));
			
			if(winLines.lineBoxPosition.x <= 0)
				LineVisuals(System.Array.IndexOf(linesInfo.lineInfo, winLines));
		}
	}
	
    public void GenerateNewLine()																			//Generate a new line by GUI
		{																									//X = Creates a new parent which holds all line objects
			if(!lines)																						//Each other object is is the length a data segments we need 
				{																							//Example..
					GameObject empty = new GameObject();													//We need to connect to points on line 4
					empty.name = "LineManager";																//We do that by creating 4 different line segments
					
					lines = empty;																			//Segment 1 connects point 1 to point 2 on line 4
					}																						//Segment 2 connects point 2 to point 3 on line 4 etc...
			
			GameObject newline = new GameObject();															//XXXXXXXXXX DON'T MISS THIS BIT XXXXXXXXXXXX		
            newline.AddComponent("LineRenderer");															//For a 4 line GameObject you need 5 segments !!! NOT 4
			newline.name = "NewLine";																		//Otherwise you will get Null References
			
			for(int ID = 0; ID < 5; ID++)																	//When the LineInfo calls GenerateLineData() it has every position
				{																							//of every segment..
					GameObject segment = new GameObject();
					segment.AddComponent("LineRenderer");													
					segment.name = "Segment " + ID;
					
					segment.transform.parent = newline.transform;
					}
		
			newline.transform.parent = lines.transform;
			
			newline.SetActive(false);																		
			
			generatingLine = false;
		}
	
    public void LineVisuals(int ID)																			//Set parent lines segments up from left to right
		{
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(0, linesInfo.lineInfo[ID].lineBoxPosition + new Vector3(0.5f, 0, -0.5f));
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(1, linePositions[(linesInfo.lineInfo[ID].lineNumbers[0])]);
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
		Transform previousObject = linesInfo.lineInfo[ID].lineParent.transform;
			for(int i = 0; i < 5; i++) {
				// lineParent needs five child segments: four between reels plus one leading off
				// the last reel.
				Transform currentObject = linesInfo.lineInfo[ID].lineParent.transform.GetChild(i);
				currentObject.renderer.material = (previousObject.gameObject.renderer.sharedMaterial);
                currentObject.GetComponent<LineRenderer>().SetPosition(0, linePositions[(linesInfo.lineInfo[ID].lineNumbers[i])]);
                currentObject.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);

				if(i < 4) {
                    currentObject.GetComponent<LineRenderer>().SetPosition(1, linePositions[(linesInfo.lineInfo[ID].lineNumbers[i+1])]);
                    currentObject.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
				}else {
                    currentObject.GetComponent<LineRenderer>().SetPosition(1, linePositions[(linesInfo.lineInfo[ID].lineNumbers[i])] + new Vector3(5, 0, 0));
                    currentObject.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
			}
				
				previousObject = currentObject;
		}
		}
	
    public void ReverseLineVisuals(int ID)																	//Set parent lines segments up from right to left
		{		
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(0, linesInfo.lineInfo[ID].lineBoxPosition - new Vector3(0.5f, 0, 0.5f));
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(1, linePositions[(linesInfo.lineInfo[ID].lineNumbers[4])]);
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
		Transform previousObject = linesInfo.lineInfo[ID].lineParent.transform;
			for(int i = 4; i > -1; i--) {
				Transform currentObject = linesInfo.lineInfo[ID].lineParent.transform.GetChild(i);																				
                currentObject.GetComponent<LineRenderer>().SetPosition(0, linePositions[(linesInfo.lineInfo[ID].lineNumbers[i])]);
                currentObject.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
                currentObject.renderer.sharedMaterial = (previousObject.renderer.sharedMaterial);
                if(i > 0) {
                    currentObject.GetComponent<LineRenderer>().SetPosition(1, linePositions[(linesInfo.lineInfo[ID].lineNumbers[i-1])]);
                    currentObject.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
			} else {
                    currentObject.GetComponent<LineRenderer>().SetPosition(1, linePositions[(linesInfo.lineInfo[ID].lineNumbers[i])] - new Vector3(5, 0, 0));
                    currentObject.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
			}
				
				previousObject = currentObject;
		}
	}
	
    public void UpdateAmountOfReels()																		//Update reel amount
		{																									//Resize our reels to amount (example = 5 reels)
        // The reel count is fixed at five everywhere in this class.
        System.Array.Resize(ref reelInfo, 5);																//For each reel create a new GameObject with an AudioSource
			
			for(int ID = 0; ID < 5; ID++)
			{
				reelInfo[ID] = new ReelInfo();
				reelInfo[ID].reel = new GameObject();
				reelInfo[ID].reel.name = "Reel " + ID;
				reelInfo[ID].reel.transform.parent = transform;
				reelInfo[ID].reel.AddComponent("AudioSource");
				reelInfo[ID].reel.GetComponent<AudioSource>().playOnAwake = false;
            }
		}
	
    public void UpdateIconsPerReel()																		//Update how many slots we have per reel
		{																									//Each line of our reels count as 1 to make up our line amount times reel amount		
        for (int i = 0; i < reelInfo.Length; i ++)															//For example 5 reels each 3 lines = 15 (visible corresponds with line amount)
			{		
                // Each reel to the right is longer by iconsPerReelDifference slots, so reels stop
                // one after another: reel 0 has iconsPerReel slots, reel 4 has iconsPerReel + 4 *
                // difference.
                int next = i * iconsPerReelDifference;

                System.Array.Resize(ref reelInfo[i].slotOrder, iconsPerReel + next);						//For each slotOrder (how each reel is constructed) create a new GameObject with a SpriteRenderer

                for(int ID = 0; ID < iconsPerReel + next; ID++)												//When creating these new gameObjects pass them to ID's corresponding slotOrder position
				{
					reelInfo[i].slotOrder[ID] = new SlotInfo();
					
					GameObject iconImage = new GameObject();
					iconImage.AddComponent("SpriteRenderer");
					iconImage.name = "Slot " + ID;
					reelInfo[i].slotOrder[ID].sprite = iconImage;
					reelInfo[i].slotOrder[ID].sprite.transform.localScale = new Vector3(iconSize,iconSize,1);
					
					if(iconInfo.Length > 0)																	//If we have more than 0 IconInfos
					{
						int iconID;																			
						while(true)																			//Until we have gotten a value greater than the random amount (between 0 and 1)
						{
							// The int overload of Random.Range excludes the maximum, so every entry
							// of iconInfo can be picked.
							iconID = Random.Range(0, iconInfo.Length);									//They are currently equal chance to show up, because if we don't icons like
							// Acceptance chance is 1 / (frequency + 1): frequency 0 always
							// accepts, frequency 3 accepts one draw in four, so a higher frequency
							// value makes the icon rarer.
							float temp = ((int)iconInfo[iconID].frequency + 1);								//sevens and bars will be too rare. We must change how often these icons can
							float randomAmount = Random.value;													//appear by popluating the scale 1 / (int + 1) > randomAmount ? iconInfo[i] : x
							if((1 / temp) > randomAmount)														//match the results of 1 / frequency i.e. if we have 15% frequency for sevens
								break;																		//1 / 16 = the scale of sevens frquency
						}
						
						// On the very first build every slot is random; after that the bottom
						// three slots keep the icons that were on screen, so the reel starts its
						// spin showing the old result.
						if(!iconsSet)																			//If a game has already been played check the previous faces
							reelInfo[i].slotOrder[ID].ID = iconID;												//then don't allow them to set our new positions......
																												//In the code below this one we tell the new reel to re-set stuff that was as before
																												//Therefore only making new spins possible.
                        if(iconsSet)
							if(ID < 3)
							{
								// The three face icons were stored top to bottom, while slots 0..2
								// are stacked bottom to top, hence the 2 - ID reversal.
								int val = 2 - ID;
								reelInfo[i].slotOrder[ID].ID = prevFaceIcons[i*3+val];
							}else 
								reelInfo[i].slotOrder[ID].ID = iconID;
						
						reelInfo[i].slotOrder[ID].sprite.GetComponent<SpriteRenderer>().sprite = iconInfo[reelInfo[i].slotOrder[ID].ID].sprite;		//Set the sprite of our slot to our iconID
                        reelInfo[i].slotOrder[ID].size = new Vector2(reelInfo[i].slotOrder[ID].sprite.GetComponent<SpriteRenderer>().bounds.extents.x*2, reelInfo[i].slotOrder[ID].sprite.GetComponent<SpriteRenderer>().bounds.extents.y*2);							 
                        // Reels are laid out side by side centred on x = 0: with width 1, reel 0
                        // sits at -2.5 and reel 4 at 1.5, before the extra size.x / 2 added for
                        // lines.
                        reelInfo[i].slotOrder[ID].sprite.transform.position = new Vector3(i * (reelInfo[i].slotOrder[ID].size.x) - reelInfo[i].slotOrder[ID].size.x * 2.5f, 
						                                                                   	(reelInfo[i].reel.transform.position.y) + ID * reelInfo[i].slotOrder[ID].size.y, 0);							//Order our sprites above each other to make each reel.
                    }
					
                	iconImage.transform.parent = reelInfo[i].reel.transform;   
				}
                
            
                // Every reel starts one icon height below its origin, so slot 0 is just off the
                // visible window.
                RepositionReel(i, -reelInfo[i].slotOrder[0].size.y);
                
                //These next few lines are important, so we can spin as many times as we want i.e. i.e. 1, 3, 5 times etc	
            int offset = iconsPerReel + next - 2;
					// The target uses slot 0 height for all slots, so all icons on a reel are
					// assumed to be the same height.
					reelInfo[i].targetPosition = reelInfo[i].slotOrder[0].size.y * -offset;						//Set our target position (this corresponds with the followin line) we need our targetReel a little higher to sort of rebound..
			}
            prevIconCount = iconsPerReel;
		}
        
    public void RepositionReel(int ID, float yPos)															//This function simply repositions the rell with a chosen y value..
		{																															//The main reason for this is when we are applying positions in update we can control this better
			Vector3 temp = reelInfo[ID].reel.transform.position;
			temp.y = yPos;
			reelInfo[ID].reel.transform.position = temp;
		}


    public void CreateLine()																				//This is basically the public Gui Button Function to create a new line..I may remove it.
			{
				generatingLine = true;
		}

    public void RemovePreviousReels()																		//This is basically called when starting a new game? USed to clear spaces? I may remove it.
        {
            if(reelInfo.Length > 0)																			//if we have more than 0 reels then do the following
			{																								//Foreach reel check how many slots they have and clear them of their sprites and then destroy the gameObject
                foreach(ReelInfo reels in reelInfo)
				{
                	// Sprites are destroyed before their parent reel; both go at once so this
                	// works in edit mode.
                	if(reels.slotOrder.Length > 0)
					{
                        for(int i = 0; i < reels.slotOrder.Length; i++)
						{
                        DestroyImmediate(reels.slotOrder[i].sprite);
						}
					}
                    
                    DestroyImmediate(reels.reel);
				}
			}
		}
        
    public void AddCoins(float amount, bool increment)														//Called from external script (UserData.cs)
        {
		// The bet step, counted from 1, sets how fast UserData counts the amount up.
		if(userData)
			userData.AddCoins(amount, increment, currentBet + 1);
        
        // Totals all payouts since the last spin for the win display.
        totalPayout += amount;
	}
        
	public void AddExperience(float amount)																	//Called from external script (UserData.cs)
    	{
		if(userData)
			userData.AddExperience(amount);
	}
        
    public void OnGUI()																						//Render Text over screen based on locally calculated position along with unique ID
		{																									//This is used to number the winning lines.
		if(!inBonusGame)
        for (int ID1 = 0; ID1 < linesInfo.lineInfo.Length; ID1++) 
			{
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			Vector3 temp = camera.WorldToScreenPoint(linesInfo.lineInfo[ID1].lineBoxPosition);
			Vector2 tempPos = new Vector2(temp.x, Screen.height - temp.y);
			GUI.color = linesInfo.lineInfo[ID1].thisColor;
			
			GUI.color = Color.black;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			}

		if(inBonusGame)
			foreach(BonusItemInfo values in bonusInfo.bonusItemInfo)
				if(values.@object)
			{
				BonusObjectValue valueInfo = values.@object.GetComponent<BonusObjectValue>();
				
				if(valueInfo.displayValue)
				{
					Vector3 temp = bonusInfo.bonusCamera.WorldToScreenPoint(values.@object.transform.position);
					Vector2 tempPos = new Vector2(temp.x + 15, Screen.height - temp.y);

					// The prize text fades in towards full opacity.
					values.valueOpacity = Mathf.Lerp(values.valueOpacity, 1 , Time.deltaTime);
					GUI.color = new Color(1,1,1,values.valueOpacity);
					GUI.Label (new Rect (tempPos.x - 25, tempPos.y - 15, 50, 30), valueInfo.Value.ToString(), customGuiStyle);
				}
			}

        GUI.color = Color.white;
	}
}
