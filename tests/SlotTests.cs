/*
 * Plays the slot level through Game.Start, Game.Land and Game.Stop and checks its rules: the stake
 * and experience taken per spin, line pays with wilds, diamant runs, scatters, bonus picks, the
 * line and bet controls, ads and sound. Land writes chosen icons into the visible window and pays
 * them without taking a stake. Stop then lets the reels settle, so the count-up, blinking and
 * effects play as they do after a real spin. Each Host.Wait time is chosen to fall on one side of
 * a delay in the game.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SlotTests
{
	[Fact]
	public void ANewSaveStartsAtAThousandCoinsAndASavedOneIsLoaded()
	{
		Game.Start("CherryPop");
		Assert.Equal(new[] { "1,000.00", "1", "0 / 1,000" }, new[] { Game.Text("Coins"), Game.Text("Level"), Game.Text("Experience") });
		Game.Start("CherryPop", Game.Saved(250, 2, 1500, 1000, 2000));
		Assert.Equal(new[] { "250.00", "2", "1,500 / 2,000" }, new[] { Game.Text("Coins"), Game.Text("Level"), Game.Text("Experience") });
		// The expected width works out as the share of the level done times 148.5: (1500 − 1000) /
		// (2000 − 1000) = 0.5, and 0.5 × 148.5 = 74.25.
		Assert.Equal(74.25f, GameObject.Find("Experience bar").transform.localScale.x);
	}

	[Fact]
	public void WonCoinsCountUpWithTheCoinSound()
	{
		Game.Start("CherryPop");
		Game.Land(Game.Top, "lemon lemon lemon lemon lemon", Game.Bottom);
		Game.Stop();
		Assert.Equal(1050, Game.Save.coins);
		// Right after Stop, the shown count is partway between the old and new totals.
		Assert.InRange(Game.Save.fluxCoins, 1001, 1049);
		Assert.Equal(Game.Save.fluxCoins.ToString("n2"), Game.Text("Coins"));
		Assert.True(Game.Save.audio.isPlaying);
		Assert.Equal("coin count", Game.Save.audio.clip.name);
		Host.Wait(1.5f);
		Assert.Equal("1,050.00", Game.Text("Coins"));
	}

	[Fact]
	public void ReachingTheThresholdAddsALevelAndDoublesTheNext()
	{
		Game.Start("CherryPop", Game.Saved(1000, 1, 800, 0, 1000));
		Game.Land(Game.Top, "diamant diamant diamant seven bell", Game.Bottom);
		Assert.Equal("2", Game.Text("Level"));
		Assert.Equal("1,100 / 2,000", Game.Text("Experience"));
		// 800 + 300 from three diamants reaches 1000, so the level rises and the next threshold
		// doubles to 2000; (1100 − 1000) / 1000 × 148.5 = 14.85, compared to three places.
		Assert.Equal(14.85f, GameObject.Find("Experience bar").transform.localScale.x, 3);
	}

	[Fact]
	public void TheSlotLevelStartsWithWeightedReelsAndAllLines()
	{
		Game.Start("CherryPop", () => PlayerPrefs.SetInt("Sound", 0));
		// Entering the slot level keeps a single save object instead of making a second one.
		Assert.Single(Host.Objects, o => o.name == "UserData(Clone)");
		Assert.Equal(0, AudioListener.volume);
		VegasSlots slots = Game.Slots;
		// Each reel's strip is three icons longer than the one before.
		Assert.Equal(new[] { 10, 13, 16, 19, 22 }, slots.reelInfo.Select(r => r.slotOrder.Length));
		var ids = slots.reelInfo.SelectMany(r => r.slotOrder).Select(s => s.ID).ToList();
		// Icon 0 outnumbers icon 4, which shows the strips are weighted rather than even.
		Assert.True(ids.Count(id => id == 0) > ids.Count(id => id == 4));
		Assert.Equal(new Vector3(-2, 0, -0.5f), slots.linesInfo.lineInfo[0].lineParent.GetComponent<LineRenderer>().positions[1]);
		// Total bet is lines × bet, 5 × 1; Win has no text before any win, so ?? maps it to "".
		Assert.Equal(new[] { "5", "1", "5", "" }, new[] { "Lines", "Bet", "Total bet", "Win" }.Select(name => Game.Text(name) ?? ""));
	}

	[Fact]
	public void EveryIconLandsOnTheReels()
	{
		Game.Start("CherryPop");
		var ids = Game.Slots.reelInfo.SelectMany(r => r.slotOrder).Select(s => s.ID).Distinct().OrderBy(id => id);
		// Every icon index from 0 up to the count of icons appears on at least one strip.
		Assert.Equal(Enumerable.Range(0, Game.Slots.iconInfo.Length), ids);
	}

	[Fact]
	public void SpinButtonSwitchesAutomaticSpinning()
	{
		Game.Start("CherryPop");
		Game.Click("Spin");
		Assert.Equal("autospin on", Game.Sprite("Spin"));
		// The click switches autospin on and starts the first spin at once; counter counts spins.
		Assert.Equal(1, Game.Slots.counter);
		Host.Wait(4.6f);
		Assert.Equal(2, Game.Slots.counter);
		Game.Click("Spin");
		Assert.Equal("autospin off", Game.Sprite("Spin"));
		Host.Wait(5);
		// With autospin off, no spin starts over the next 5 s.
		Assert.Equal(2, Game.Slots.counter);
	}

	[Fact]
	public void ASwipeSpinsOnceAndTheNextWaitsThreeSeconds()
	{
		Game.Start("CherryPop");
		Commands.Swipe();
		Assert.Equal(1, Game.Slots.counter);
		Host.Wait(1);
		Commands.Swipe();
		// A second swipe after 1 s is ignored, and one after 3 s in all is accepted.
		Assert.Equal(1, Game.Slots.counter);
		Host.Wait(2);
		Commands.Swipe();
		Assert.Equal(2, Game.Slots.counter);
	}

	[Fact]
	public void ASpinTakesTheStakeAndRevealsTheResultFixedAtItsStart()
	{
		Game.Start("CherryPop");
		Game.Click("Spin");
		Assert.Equal("995.00", Game.Text("Coins"));
		// The default stake is 5 lines × 1 = 5 coins, and the same amount is added to experience.
		Assert.Equal(5, Game.Save.experience);
		VegasSlots slots = Game.Slots;
		// The outcome is read before the reels roll: the last three entries of each strip,
		// reversed, give the top, middle and bottom rows in the order Land writes them.
		string[] result = slots.reelInfo.SelectMany(r => r.slotOrder.Reverse().Take(3)).Select(s => slots.iconInfo[s.ID].Name).ToArray();
		int stopped = 0;
		while(slots.spinning)
		{
			Assert.All(slots.reelInfo.Take(stopped), r => Assert.False(r.spinning));
			// Tracks the longest run of stopped reels from the left, so the assertion above fails
			// if a reel stops out of order or starts again.
			stopped = Math.Max(stopped, slots.reelInfo.TakeWhile(r => !r.spinning).Count());
			Host.Frame();
		}
		Host.Wait(1);
		string[,] reels = Commands.Reels(slots);
		// The grid is indexed [row, reel], so i % 3 and i / 3 walk it in the same order as result;
		// a trailing '*' marks a winning icon.
		Assert.Equal(result, Enumerable.Range(0, 15).Select(i => reels[i % 3, i / 3].TrimEnd('*')));
	}

	[Fact]
	public void ASpinOverTheCoinsIsRefusedWithItsSound()
	{
		Game.Start("CherryPop", Game.Saved(3, 1, 0, 0, 1000));
		Game.Click("Spin");
		// Three coins cannot cover the stake of 5, so the refusal sound plays, nothing is taken
		// and no spin starts.
		Assert.Contains(Game.Slots.audio.oneShots, clip => clip.name == "refused");
		Assert.Equal(3, Game.Save.coins);
		Assert.False(Game.Slots.spinning);
	}

	[Theory]
	[InlineData(VegasSlots.PayoutOrder.fromLeft, "lemon lemon lemon bell seven", 4)]
	[InlineData(VegasSlots.PayoutOrder.fromRight, "seven bell lemon lemon lemon", 4)]
	[InlineData(VegasSlots.PayoutOrder.fromLeft, "wild lemon lemon lemon seven", 15)]
	[InlineData(VegasSlots.PayoutOrder.fromRight, "seven lemon lemon wild wild", 15)]
	[InlineData(VegasSlots.PayoutOrder.fromLeft, "cherry cherry bell seven bell", 1)]
	[InlineData(VegasSlots.PayoutOrder.fromLeft, "cherry lemon bell seven lemon", 0)]
	[InlineData(VegasSlots.PayoutOrder.fromLeft, "wild wild wild wild wild", 1000)]
	public void LinesPayFromTheirSideWithWildsStandingIn(VegasSlots.PayoutOrder order, string middle, float pay)
	{
		Game.Start("CherryPop");
		// Set before Land, because the payout worked out there reads the order.
		Game.Slots.payoutOrder = order;
		Game.Land(Game.Top, middle, Game.Bottom);
		Assert.Equal(pay, Game.Slots.linesInfo.lineInfo[0].winningValue);
		Assert.Equal(pay > 0, Game.Slots.linesInfo.lineInfo[0].winner);
		Assert.DoesNotContain(Game.Slots.linesInfo.lineInfo.Skip(1), line => line.winner);
	}

	[Fact]
	public void AWinIsShownCountedBlinkedAndAnimated()
	{
		Game.Start("CherryPop");
		Game.Land(Game.Top, "bell bell bell bell bell", Game.Bottom);
		Game.Stop();
		Assert.Equal("200", Game.Text("Win"));
		Assert.True(Game.Slots.coinShower.enableEmission);
		Assert.True(Game.Slots.linesInfo.lineInfo[0].lineParent.activeSelf);
		// The winning bell in the middle row of the first reel carries the '*' mark.
		Assert.Equal("bell*", Commands.Reels(Game.Slots)[1, 0]);
		Host.Wait(0.5f);
		// After 0.5 s the winning line has blinked off, and the other lines stay hidden.
		Assert.False(Game.Slots.linesInfo.lineInfo[0].lineParent.activeSelf);
		Assert.False(Game.Slots.linesInfo.lineInfo[1].lineParent.activeSelf);
		Host.Wait(7);
		// After 7 s more, the count has reached 1000 + 200, the coin shower has stopped and the
		// mark is cleared.
		Assert.Equal(1200, Game.Save.fluxCoins);
		Assert.False(Game.Slots.coinShower.enableEmission);
		Assert.Equal("bell", Commands.Reels(Game.Slots)[1, 0]);
	}

	[Theory]
	[InlineData("diamant diamant diamant seven bell", 300)]
	[InlineData("diamant diamant diamant diamant bell", 400)]
	[InlineData("diamant diamant diamant diamant diamant", 500)]
	public void DiamantRunsAddExperience(string middle, float experience)
	{
		Game.Start("CherryPop");
		Game.Land(Game.Top, middle, Game.Bottom);
		// Each diamant in the run adds 100 experience: three give 300, four 400 and five 500.
		Assert.Equal(experience, Game.Save.experience);
		Assert.Equal("xp", Game.Slots.xp.GetComponent<Animator>().state);
	}

	[Fact]
	public void ThreeScattersGiveFreeSpinsThenAutomaticSpinning()
	{
		Game.Start("CherryPop");
		// Scatters count anywhere in the window: here there is one in the top, middle and bottom
		// rows.
		Game.Land("scatter bell seven seven bell", "lemon lemon scatter cherry lemon", "seven bell seven bell scatter");
		Game.Stop();
		Assert.Equal("3", Game.Text("Free spins left"));
		float coins = Game.Save.coins;
		Host.Wait(2.5f);
		Assert.Equal(1, Game.Slots.counter);
		Assert.Equal("2", Game.Text("Free spins left"));
		Host.Wait(8);
		Assert.Equal(3, Game.Slots.counter);
		// Free spins take no stake, so coins never drop below the amount before them.
		Assert.True(Game.Save.coins >= coins);
		Assert.False(Game.Slots.scatterObject.activeSelf);
		// When the three free spins are used up, autospin turns on and a paid spin follows within
		// 4.5 s.
		Assert.Equal("autospin on", Game.Sprite("Spin"));
		Host.Wait(4.5f);
		Assert.Equal(4, Game.Slots.counter);
	}

	[Fact]
	public void FourScattersGiveEightFreeSpins()
	{
		Game.Start("CherryPop");
		Game.Land("scatter bell seven scatter bell", "lemon lemon scatter cherry lemon", "seven bell seven bell scatter");
		// Four scatters raise the award from 3 to 8 free spins.
		Assert.Equal(8, Game.Slots.tempScatter);
	}

	[Theory]
	[InlineData("bonus bonus bonus seven bell", 3)]
	[InlineData("bonus bonus bonus bonus bell", 4)]
	public void BonusIconsOnALineGiveAPickEachThatArePaidAfterTheLast(string middle, int picks)
	{
		Game.Start("CherryPop");
		Game.Land(Game.Top, middle, Game.Bottom);
		Game.Stop();
		Assert.Equal("ShowBonusWord", Game.Slots.bonusInfo.bonusText.GetComponent<Animation>().state);
		Host.Wait(3.2f);
		Assert.True(Game.Printed("Ad: AdMob banner shown"));
		// About 3.2 s after the bonus word, the bonus screen opens, the banner ad shows and the
		// main camera is turned off.
		Assert.False(Game.Slots.camera.enabled);
		Assert.Equal(picks.ToString(), Game.Text("Picks left"));
		// The prize values always add up to 190, however they are arranged.
		Assert.Equal(190, Game.Slots.bonusInfo.bonusItemInfo.Sum(item => item.@object.GetComponent<BonusObjectValue>().Value));
		float picked = 0;
		for(int prize = 1; prize <= picks; prize++)
		{
			picked += GameObject.Find("Prize " + prize).GetComponent<BonusObjectValue>().Value;
			Game.Click("Prize " + prize);
			// Each pick adds one label showing its value, and the labels' sum is checked against
			// the values read before the clicks.
			Assert.Equal(prize, Host.Labels.Count);
		}
		Assert.Equal(picked, Host.Labels.Sum(float.Parse));
		Assert.Equal("0", Game.Text("Picks left"));
		Host.Wait(1.1f);
		Assert.True(Game.Slots.camera.enabled);
		Assert.True(Game.Printed("Ad: AdMob banner hidden"));
		Assert.All(Game.Slots.reelInfo, r => Assert.True(r.reel.activeSelf));
		// After the last pick, play returns in about a second, and the picks are paid on top of
		// the untouched 1000.
		Assert.Equal(1000 + picked, Game.Save.coins);
	}

	[Fact]
	public void LinesWrapBetweenOneAndAll()
	{
		Game.Start("CherryPop");
		Game.Click("Lines +");
		Assert.Equal("1", Game.Text("Lines"));
		// Lines + from all five wraps to one, and only the first line stays shown.
		Assert.Equal(new[] { true, false, false, false, false }, Game.Slots.linesInfo.lineInfo.Select(l => l.lineParent.activeSelf));
		Game.Click("Lines -");
		Assert.Equal("5", Game.Text("Lines"));
	}

	[Fact]
	public void BetStepsWrapAndMaxBetSpinsWithAllLinesAtTheTopStep()
	{
		Game.Start("CherryPop");
		for(int i = 0; i < 3; i++)
			Game.Click("Bet -");
		// The bet starts at 1 and three steps down reach 0.1; one more wraps to the top step of
		// 50, and Bet + wraps back.
		Assert.Equal("0.1", Game.Text("Bet"));
		Game.Click("Bet -");
		Assert.Equal("50", Game.Text("Bet"));
		Game.Click("Bet +");
		Assert.Equal("0.1", Game.Text("Bet"));
		Game.Click("Lines -");
		Game.Click("Max bet");
		Assert.Equal(new[] { "5", "50", "250" }, new[] { Game.Text("Lines"), Game.Text("Bet"), Game.Text("Total bet") });
		// Max bet sets five lines and a bet of 50, then spins at once: 1000 − 5 × 50 = 750.
		Assert.Equal("750.00", Game.Text("Coins"));
	}

	[Fact]
	public void PayTableOpensAndClosesOnItsPage()
	{
		Game.Start("CherryPop");
		Game.Click("Pay table");
		Assert.True(Game.Slots.payTab.activeSelf);
		Game.Click("Pay table2");
		Assert.False(Game.Slots.payTab.activeSelf);
	}

	[Fact]
	public void LobbyButtonAndEscapeGoBackToTheLobby()
	{
		Game.Start("CherryPop");
		Game.Click("Lobby");
		Host.Wait(0.3f);
		Assert.Equal("Lobby", Application.loadedLevelName);
		Game.Start("CherryPop");
		// Escape is held for the next frame, and the lobby loads within 0.3 s.
		Host.Press(KeyCode.Escape);
		Host.Wait(0.3f);
		Assert.Equal("Lobby", Application.loadedLevelName);
	}

	[Fact]
	public void EverySeventiethSpinShowsAnAd()
	{
		Game.Start("CherryPop");
		Game.Slots.counter = 68;
		Game.Click("Spin");
		Host.Wait(0.3f);
		// Within 0.3 s only the level-start ad has been printed, so spin 69 shows none.
		Assert.Empty(Host.Printed.Where(line => line.StartsWith("Ad:")).Skip(1));
		Host.Wait(4.5f);
		Assert.Equal(0, Game.Slots.counter);
		// Autospin's next spin makes 70, which shows the next ad in turn and resets the counter to
		// 0.
		Assert.True(Game.Printed("Ad: Chartboost full screen"));
	}

	[Fact]
	public void SettingsFlipsAndSavesTheSound()
	{
		Game.Start("CherryPop", () => PlayerPrefs.SetInt("Sound", 1));
		Game.Click("Settings");
		// Unlike the lobby button, Settings flips and saves the sound at once.
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, AudioListener.volume);
		Game.Click("Settings");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void AShuffleCanLeaveAPrizeInPlace()
	{
		Game.Start("CherryPop");
		Assert.Contains(Enumerable.Range(0, 20), _ => {
			float[] prizes = { 0, 1, 2 };
			Game.Slots.RandomArrangement(prizes);
			// With the fixed seed, at least one of 20 shuffles leaves a value at its own index, so
			// a shuffle need not move every prize.
			return prizes.Where((prize, i) => prize == i).Any();
		});
	}

	[Fact]
	public void AWinAtTheLowestBetCountsUp()
	{
		Game.Start("CherryPop");
		for(int i = 0; i < 3; i++)
			Game.Click("Bet -");
		Game.Land(Game.Top, "lemon lemon lemon lemon lemon", Game.Bottom);
		Game.Stop();
		Host.Wait(1);
		// At a bet of 0.1, five lemons pay 5, and the count still reaches 1,005.00 within a
		// second.
		Assert.Equal("1,005.00", Game.Text("Coins"));
	}

	[Fact]
	public void CreateLineAddsAHiddenLineOnTheNextFrame()
	{
		Game.Start("CherryPop");
		Game.Slots.CreateLine();
		// The line manager does not exist until a frame has passed.
		Assert.False(GameObject.Find("LineManager"));
		Host.Frame();
		Transform line = GameObject.Find("LineManager").transform.GetChild(0);
		Assert.False(line.gameObject.activeSelf);
		Assert.Equal(5, line.childCount);
		// The new line starts hidden and holds five children, each with a LineRenderer.
		Assert.All(Enumerable.Range(0, 5), i => Assert.NotNull(line.GetChild(i).GetComponent<LineRenderer>()));
	}
}
