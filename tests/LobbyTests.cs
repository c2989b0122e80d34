/*
 * Drives the lobby through its buttons and checks what each one changes: saved preferences,
 * volume, the loaded level, the printed log and the quit flag. Several buttons act only after a
 * delay, so each test looks once before and once after a wait. The last test keeps the save in a
 * temporary file to show that the turn of full-screen ads survives a restart.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	[Fact]
	public void FirstStartMakesTheSaveAndTurnsSoundOn()
	{
		Game.Start("Lobby");
		// Assert.True on a found object relies on the object's conversion to bool, which is true
		// when it exists.
		Assert.True(GameObject.Find("UserData(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		// GetInt gives 0 for a missing key, so this holds whether "ad" was written as 0 or not at
		// all.
		Assert.Equal(0, PlayerPrefs.GetInt("ad"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("sound on", Game.Sprite("Zvuk"));
	}

	[Fact]
	public void PlayLoadsTheSlotLevelAfterASecond()
	{
		Game.Start("Lobby");
		Game.Click("Play");
		Assert.Equal("Button_anim", GameObject.Find("Play").GetComponent<Animator>().state);
		// The level changes between 0.5 s and 1.1 s after the click.
		Host.Wait(0.5f);
		Assert.Equal("Lobby", Application.loadedLevelName);
		Host.Wait(0.6f);
		Assert.Equal("CherryPop", Application.loadedLevelName);
	}

	[Fact]
	public void StoreButtonsOpenTheirAddresses()
	{
		Game.Start("Lobby");
		Game.Click("bubble_pok1");
		Assert.True(Game.Printed("Open URL: https://play.google.com/store/apps/details?id=com.examplestudio.game1"));
		Game.Click("More games");
		Game.Click("Rate");
		// Only the first button has printed so far, which also shows that starting the lobby
		// prints no ad.
		Assert.Single(Host.Printed);
		Host.Wait(1.1f);
		Assert.True(Game.Printed("Open URL: https://play.google.com/store/apps/developer?id=ExampleStudio"));
		Assert.True(Game.Printed("Open URL: https://play.google.com/store/apps/details?id=com.examplestudio.game2"));
	}

	[Fact]
	public void ExitQuitsAfterASecond()
	{
		Game.Start("Lobby");
		Game.Click("Exit");
		Assert.False(Host.QuitCalled);
		Host.Wait(1.1f);
		Assert.True(Host.QuitCalled);
	}

	[Fact]
	public void ResetShowsTheNextAdAndStartsTheSaveAgain()
	{
		Game.Start("Lobby", Game.Saved(42, 3, 5000, 4000, 8000));
		Game.Click("Reset");
		Assert.True(Game.Printed("Ad: AppLovin full screen"));
		// The save held 42 coins, level 3 and 5000 experience, and the reset brings it straight
		// back to 1000, 1 and 0, before the delayed level load.
		Assert.Equal(1000, PlayerPrefs.GetFloat("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(0, PlayerPrefs.GetFloat("Experience"));
		Host.Wait(1.1f);
		Assert.Equal("CherryPop", Application.loadedLevelName);
		// Game.Start sets the invariant culture, so "n2" gives the comma grouping "1,000.00".
		Assert.Equal("1,000.00", Game.Text("Coins"));
	}

	[Fact]
	public void SoundButtonFlipsTheSoundAfterASecond()
	{
		Game.Start("Lobby");
		Game.Click("Zvuk");
		Host.Wait(1.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("sound off", Game.Sprite("Zvuk"));
		Game.Click("Zvuk");
		Host.Wait(1.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void AdsTakeTurnsAndTheTurnIsKeptAcrossARestart()
	{
		// Both starts read and write this file, so what the first start saved reaches the second.
		string file = Path.GetTempFileName();
		try
		{
			Game.Start("CherryPop", prefsFile: file);
			Assert.True(Game.Printed("Ad: AppLovin full screen"));
			Game.Click("Pay table");
			Game.Click("Pay table2");
			Host.Wait(0.3f);
			Assert.True(Game.Printed("Ad: Chartboost full screen"));

			Game.Start("CherryPop", prefsFile: file);
			// Only the third network's ad is printed, so the turn was kept in the file rather than
			// starting over.
			Assert.Equal(new[] { "Ad: Unity Ads full screen" }, Host.Printed);
		}
		finally { File.Delete(file); }
	}
}
