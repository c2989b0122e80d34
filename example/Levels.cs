// Builds in code what Unity would load from its own files: the UserData prefab and the "Lobby" and
// "CherryPop" levels, from the game's own classes, with blank placeholder sprites and clips.
using System.Linq;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// The UserData prefab is built once, before either level, and both level builders capture that
	/// same object, so every load of either level is handed the same prefab; made through
	/// Host.Prefab, it stays out of the level's objects, is not destroyed by a load and gets no
	/// Awake.
	/// </summary>
	public static void Register()
	{
		GameObject userData = Host.Prefab(UserDataPrefab);
		// Only the builder is stored here; Host.Load destroys the previous level's objects, runs
		// the builder with scripts held asleep and then wakes them all, so every field a builder
		// sets after AddComponent is in place before that script's Awake.
		Host.Register("Lobby", () => Lobby(userData));
		Host.Register("CherryPop", () => CherryPop(userData));
	}

	static Sprite Blank(string name) { return new Sprite { name = name }; }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// x, y and z are world coordinates even when a parent is given, because the Transform keeps
	/// world positions and moving the parent later carries the child along.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z = 0, Transform parent = null)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static TextMesh Text(string name, float x, float y, Transform parent = null)
	{
		return Make(name, x, y, 0, parent).AddComponent<TextMesh>();
	}

	static GameObject SpriteObject(string name, float x, float y, float z = 0, Transform parent = null)
	{
		GameObject go = Make(name, x, y, z, parent);
		go.AddComponent<SpriteRenderer>().sprite = Blank(name);
		return go;
	}

	/// <summary>A sprite that takes clicks.</summary>
	static GameObject Button(string name, float x, float y)
	{
		// The BoxCollider spans the object's scale, which is 1 x 1 around (x, y) here because no
		// scale is set.
		GameObject go = SpriteObject(name, x, y);
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// At z = -10 the camera sits behind the objects at z -1, 0 and 1, which the +z ray from
	/// ScreenPointToRay must reach; each camera's view is 10 high around its x, so the bonus camera
	/// at x = 100 sees only the objects placed near x = 100, and it starts disabled so Commands
	/// leaves it out until something enables it.
	/// </summary>
	static GameObject Camera(string name, float x, bool enabled)
	{
		GameObject go = Make(name, x, 0, -10);
		go.AddComponent<Camera>().enabled = enabled;
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>The three full-screen ad stand-ins, in the order of the rotation.</summary>
	static GameObject[] Ads()
	{
		return new[] { Ad<Applovin_example>("AppLovin"), Ad<Charboost>("Chartboost"), Ad<UnityAdsExample>("Unity Ads") };
	}

	/// <summary>
	/// Each ad gets an object of its own holding a single script, so a SendMessage sent to one of
	/// them reaches only that ad's method.
	/// </summary>
	static GameObject Ad<T>(string name) where T : Component
	{
		GameObject go = Make(name, 0, 0);
		go.AddComponent<T>();
		return go;
	}

	static GameObject UserDataPrefab()
	{
		// Clone copies the tag, so a copy made by Instantiate answers FindWithTag("Player"); the
		// prefab itself does not, as it is kept out of the objects that Find searches.
		var go = new GameObject("UserData") { tag = "Player" };
		var data = go.AddComponent<UserData>();
		go.AddComponent<AudioSource>();
		// The texts are children of the prefab so that Instantiate copies them too and points
		// coinText, levelText, expText and expBar at the copies' children rather than at the
		// prefab's.
		data.coinText = Text("Coins", -6, 4.5f, go.transform);
		data.levelText = Text("Level", 0, 4.5f, go.transform);
		data.expText = Text("Experience", 4, 4.5f, go.transform);
		data.expBar = SpriteObject("Experience bar", 4, 4, 0, go.transform).GetComponent<SpriteRenderer>();
		data.audioInfo = new[] { new AudioInfo { clipName = "coin count", audioVolume = 1, audioClip = Clip("coin count") } };
		return go;
	}

	static void Lobby(GameObject userData)
	{
		var lobby = Camera("Main Camera", 0, true).AddComponent<Lobby>();
		lobby.userData = userData;
		lobby.klip = Clip("click");
		lobby.zvuky = new[] { Blank("sound off"), Blank("sound on") };
		string[] names = { "Play", "More games", "Exit", "Reset", "Rate", "Zvuk", "bubble_pok1" };
		// x and y are read by index alongside names: "Play" stands at (0, 1), "Exit" at (3, -2)
		// and "bubble_pok1" at (5, 2).
		float[] x = { 0, -3, 3, -5, 0, 6, 5 }, y = { 1, -2, -2, 3, -2, -4, 2 };
		GameObject[] buttons = names.Select((name, i) => Button(name, x[i], y[i])).ToArray();
		foreach(GameObject button in buttons)
			button.AddComponent<Animator>();
		// clickedObj takes the first six buttons in order, so "bubble_pok1" is left out even
		// though it has a collider and an Animator.
		lobby.clickedObj = buttons.Take(6).ToArray();
		lobby.reklamy = Ads();
	}

	static void CherryPop(GameObject userData)
	{
		GameObject main = Camera("Main Camera", 0, true);
		var slots = main.AddComponent<VegasSlots>();
		slots.userData2 = userData;
		slots.iconsPerReel = 10;
		slots.iconsPerReelDifference = 3;
		slots.iconSize = 1;
		slots.spinSpeed = 100;
		slots.reboundAmount = 1;
		slots.reboundSpeed = 10;
		slots.maxBet = 10;
		slots.klip = Clip("click");
		slots.klip2 = Clip("refused");
		slots.klip3 = Clip("experience");

		// Name, kind, frequency, then the pay table for 2, 3, 4 and 5 of a kind.
		var icons = new (string, IconInfo.IconType, IconInfo.Frequency, float, float, float, float)[] {
			("cherry", IconInfo.IconType.Normal, IconInfo.Frequency.MostCommon, 1, 5, 20, 100),
			("lemon", IconInfo.IconType.Normal, IconInfo.Frequency.MostCommon, 0, 4, 15, 50),
			("bell", IconInfo.IconType.Normal, IconInfo.Frequency.Common, 0, 10, 40, 200),
			("seven", IconInfo.IconType.Normal, IconInfo.Frequency.LessCommon, 0, 20, 100, 500),
			("diamant", IconInfo.IconType.Normal, IconInfo.Frequency.Rare, 0, 30, 150, 1000),
			("wild", IconInfo.IconType.Wild, IconInfo.Frequency.Rare, 0, 50, 250, 1000),
			("scatter", IconInfo.IconType.Scatter, IconInfo.Frequency.Rare, 0, 0, 0, 0),
			("bonus", IconInfo.IconType.Bonus, IconInfo.Frequency.Rare, 0, 0, 0, 0),
		};
		// Item4 to Item7 fill xTwo to xFive in order: cherry gets 1, 5, 20 and 100, and lemon gets
		// 0, 4, 15 and 50.
		slots.iconInfo = icons.Select(i => new IconInfo {
			Name = i.Item1, sprite = Blank(i.Item1), iconType = i.Item2, frequency = i.Item3,
			xTwo = i.Item4, xThree = i.Item5, xFour = i.Item6, xFive = i.Item7, animatedFramesPerSecond = 0.2f,
		}).ToArray();
		// The second frame of each animation is a blank sprite whose name adds "*", so while a
		// script shows it, a reel icon reads as, say, "cherry*" on the text screen.
		foreach(IconInfo icon in slots.iconInfo)
			icon.spriteAnimation = new[] { icon.sprite, Blank(icon.Name + "*") };
		// Each clip is named after its clipName, and every entry has volume 1.
		slots.audioInfo = new[] { "coin count", "reel stop", "scatter", "bonus word", "bonus start", "bonus music", "pick", "win" }
			.Select(name => new AudioInfo { clipName = name, audioVolume = 1, audioClip = Clip(name) }).ToArray();

		// Rows on reels one to five, and where the line's number box stands (x > 0: right of the reels).
		var T = LineNumbersInfo.slot.Top;
		var M = LineNumbersInfo.slot.Middle;
		var B = LineNumbersInfo.slot.Bottom;
		// Each entry gives the row on each reel and then the number box position: the fourth line
		// runs Top, Middle, Bottom, Middle, Top, with its box at (2.5, 1).
		var lines = new (LineNumbersInfo.slot[], float, float)[] {
			(new[] { M, M, M, M, M }, -3.5f, 0), (new[] { T, T, T, T, T }, -3.5f, 1), (new[] { B, B, B, B, B }, 2.5f, -1),
			(new[] { T, M, B, M, T }, 2.5f, 1), (new[] { B, M, T, M, B }, -3.5f, -1),
		};
		slots.linesInfo = new LinesInfo { lineShader = new Shader { name = "line" }, lineWidth = 0.1f };
		slots.linesInfo.lineInfo = lines.Select((line, n) => {
			GameObject parent = Make("Line " + (n + 1), 0, 0);
			parent.AddComponent<LineRenderer>();
			// Five segment children, each with its own LineRenderer, hang under the line's own
			// renderer, and all of them start at the origin.
			for(int i = 0; i < 5; i++)
				Make("Segment " + i, 0, 0, 0, parent.transform).AddComponent<LineRenderer>();
			return new LineInfo {
				LineNumbers = new LineNumbersInfo { firstReel = line.Item1[0], secondReel = line.Item1[1], thirdReel = line.Item1[2], forthReel = line.Item1[3], fifthReel = line.Item1[4] },
				lineBoxPosition = new Vector3(line.Item2, line.Item3, 0), lineParent = parent, thisColor = new Color(1, n / 5f, 0, 1),
			};
		}).ToArray();

		// A button's index becomes its functionType, so this order must follow
		// ButtonInfo.FunctionType; x = 6 - 1.5 * i puts "Spin" at 6 and "Lobby" at -6, all on y =
		// -3.5.
		string[] buttons = { "Spin", "Lines -", "Lines +", "Bet -", "Bet +", "Pay table", "Max bet", "Settings", "Lobby" };
		slots.buttonInfo = buttons.Select((name, i) => new ButtonInfo { sprite = Button(name, 6 - 1.5f * i, -3.5f), functionType = (ButtonInfo.FunctionType)i }).ToArray();
		// These indexes pick Lobby, Lines +, Lines -, Bet +, Bet -, Pay table, Max bet and Spin;
		// "Settings" (index 7) is not among them.
		slots.clickObj = new[] { 8, 2, 1, 4, 3, 5, 6, 0 }.Select(i => slots.buttonInfo[i].sprite).ToArray();
		slots.spinTlacitko = slots.buttonInfo[0].sprite;
		string[] pressable = { "plus", "minus", "pay table", "max bet", "lobby", "spin" };
		// sprajty and sprajty2 pair up by index, giving a pressed sprite and a plain sprite for
		// each of the six names.
		slots.sprajty = pressable.Select(n => Blank(n + " pressed")).ToArray();
		slots.sprajty2 = pressable.Select(Blank).ToArray();
		slots.spiny = new[] { Blank("autospin off"), Blank("autospin on") };
		string[] displays = { "Lines", "Bet", "Total bet", "Win" };
		// The displays stand at x = -4.5, -1.5, 1.5 and 4.5, and each index is cast to its
		// DisplayInfo.FunctionType.
		slots.displayInfo = displays.Select((name, i) => new DisplayInfo { textObject = Text(name, -4.5f + 3 * i, -2.5f), functionType = (DisplayInfo.FunctionType)i }).ToArray();

		slots.scatterObject = SpriteObject("Free spins", 5, 2);
		slots.scatterCountObject = Text("Free spins left", 5, 1.5f, slots.scatterObject.transform);
		// The count text is made a child before the parent is switched off, so activeInHierarchy
		// hides both of them from Find and from Commands.Screen.
		slots.scatterObject.SetActive(false);
		slots.coinShower = Make("Coin shower", 0, 3).AddComponent<ParticleSystem>();
		slots.specialAudio = Make("Special audio", 0, 0).AddComponent<AudioSource>();

		// The bonus: its own camera looking at its own area, right of the reels.
		GameObject bonusCamera = Camera("Bonus Camera", 100, false);
		slots.bonusovaKamera = bonusCamera;
		slots.bonusInfo = new BonusInfo {
			bonusText = SpriteObject("Bonus word", 0, 3),
			bonusBackground = SpriteObject("Bonus background", 100, 0, 1),
			bonusAmountText = Text("Picks left", 100, 3),
			bonusCamera = bonusCamera.GetComponent<Camera>(),
			winningAmounts = new float[] { 5, 10, 25, 50, 100 },
			fadeObjects = new[] { SpriteObject("Machine frame", 0, 0, 1).GetComponent<SpriteRenderer>() },
		};
		slots.bonusInfo.bonusText.AddComponent<Animation>();
		slots.bonusInfo.bonusBackground.AddComponent<AudioSource>();
		// Prizes 1 to 5 stand at x = 96, 98, 100, 102 and 104 in the bonus area and are tagged
		// "Item"; renderer and collider return the SpriteRenderer and the BoxCollider, and both
		// start switched off.
		slots.bonusInfo.bonusItemInfo = Enumerable.Range(1, 5).Select(i => {
			GameObject item = Button("Prize " + i, 94 + 2 * i, 0);
			item.tag = "Item";
			item.AddComponent<BonusObjectValue>();
			item.renderer.enabled = item.collider.enabled = false;
			return new BonusItemInfo { @object = item };
		}).ToArray();
		slots.pokerka = SpriteObject("Dealer", 100, 2);
		slots.pokerka.AddComponent<Animator>();
		slots.noty = new[] { SpriteObject("Note 1", 97, 3), SpriteObject("Note 2", 103, 3) };
		foreach(GameObject note in slots.noty)
			note.AddComponent<Animator>();
		slots.xp = SpriteObject("Experience bonus", -5, 2);
		slots.xp.AddComponent<Animator>();
		slots.xp.AddComponent<AudioSource>();

		// The pay table lies nearer the camera than the buttons.
		slots.payTab = Make("Pay table screen", 0, 0, -1);
		// The 5 x 3 scale sizes the collider, which around (-0.5, 0) spans x from -3 to 2 and y
		// from -1.5 to 1.5; switching off the parent on the next line hides it as well.
		SpriteObject("Pay table2", -0.5f, 0, -1, slots.payTab.transform).AddComponent<BoxCollider>().transform.localScale = new Vector3(5, 3, 1);
		slots.payTab.SetActive(false);
		slots.adddmob = Make("Banner", 0, -4.5f);
		slots.adddmob.AddComponent<AdMobBanner>();
		// The banner starts switched off, so neither Find nor Commands.Screen sees it.
		slots.adddmob.SetActive(false);
		// This second Ads call builds three new ad objects for this level, because the lobby's ad
		// objects were destroyed when this level loaded.
		slots.reklamy = Ads();
	}
}
