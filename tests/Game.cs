// Starts the example's levels and drives them as a player does; the engine's state is shared, so
// the tests run one at a time.
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public const string Top = "bell seven bell seven bell", Bottom = "seven bell seven bell seven";

	/// <summary>A new engine with an empty save (or the one kept in prefsFile; filled first by save, where given), the level loaded and its first 0.3 s played, the same every time.</summary>
	public static void Start(string level, Action save = null, string prefsFile = null)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		UnityEngine.Random.seed = 1;
		Host.Reset(prefsFile);
		save?.Invoke();
		Levels.Register();
		Host.Load(level);
		Host.Wait(0.3f);
	}

	/// <summary>A saved game: coins, level, experience, and the experience where this level began and the next begins.</summary>
	public static Action Saved(float coins, int level, float experience, float last, float next)
	{
		return () => {
			PlayerPrefs.SetFloat("Coins", coins);
			PlayerPrefs.SetInt("Level", level);
			PlayerPrefs.SetFloat("Experience", experience);
			PlayerPrefs.SetFloat("LastLevelExperience", last);
			PlayerPrefs.SetFloat("ExperienceToLevel", next);
		};
	}

	public static VegasSlots Slots { get { return GameObject.Find("Main Camera").GetComponent<VegasSlots>(); } }
	public static UserData Save { get { return GameObject.FindWithTag("Player").GetComponent<UserData>(); } }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	public static string Sprite(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name; }
	public static void Click(string name) { Assert.Null(Commands.Click(name)); }
	public static bool Printed(string line) { return Host.Printed.Contains(line); }

	/// <summary>Puts icons (rows top to bottom, by name) in the reel window and works out the pay, as a spin does before the reels roll.</summary>
	public static void Land(string top, string middle, string bottom)
	{
		VegasSlots slots = Slots;
		string[][] rows = { top.Split(' '), middle.Split(' '), bottom.Split(' ') };
		for(int row = 0; row < 3; row++)
			for(int reel = 0; reel < 5; reel++)
			{
				SlotInfo[] order = slots.reelInfo[reel].slotOrder;
				order[order.Length - 1 - row].ID = Array.FindIndex(slots.iconInfo, icon => icon.Name == rows[row][reel]);
				order[order.Length - 1 - row].sprite.GetComponent<SpriteRenderer>().sprite = slots.iconInfo[order[order.Length - 1 - row].ID].sprite;
			}
		slots.PopulateFaceIcons();
		slots.CalculatePayout();
	}

	/// <summary>Lets the reels roll to their stops, as they do after a spin.</summary>
	public static void Stop()
	{
		Slots.spinning = true;
		foreach(ReelInfo reel in Slots.reelInfo)
			reel.spinning = true;
		Host.Wait(0.5f);
	}
}
