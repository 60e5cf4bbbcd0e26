/*
 * Drives the game scene through GameTest: each test opens a scene on a chosen seed and saved
 * values, taps world points or waits, then checks positions, saved values, static flags and the
 * engine's log lines. The seed given to Open fixes the random draws, and some tests rely on a seed
 * to get a bomb, cage, pool or ice in a given lane. Distances are measured in x and y only.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The game scene: spawning, walking, gifts, the sleigh, traps, snowballs and pause.</summary>
public class DayHeroTests : GameTest {

	/// <summary>
	/// Plane distance from x and y alone, ignoring z; for example (0, 0) to (3, 4) gives 5.
	/// </summary>
	static float Distance(Vector3 a, Vector3 b) {
		return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	[Fact]
	public void EngineFillsEachFreeLaneOnceAndRollsSnowballsOnlyAfterTheTutorial() {
		// With the default seed and no saved Tutorial, eight seconds give one gift per lane, four
		// in all, and the first tutorial, but no snowball.
		Open("Day Hero");
		Run("wait 8");
		Assert.Equal(4, Count("+ Prenda"));
		Assert.True(GameEngine.ObjectInRoll1 && GameEngine.ObjectInRoll2 && GameEngine.ObjectInRoll3 && GameEngine.ObjectInRoll4);
		Assert.True(Logged("+ FirstTutorial(Clone) (0, 2)"));
		Assert.Equal(0, Count("+ SnowBall"));

		Open("Day Hero");
		// NextisBomb forces the next drop to be a bomb; the RisoMalefico sound marks its arrival,
		// and the flag is cleared by then.
		GameEngine.NextisBomb = true;
		Until("sound RisoMalefico");
		Assert.Equal(1, Count("+ Bomb(Clone)"));
		Assert.False(GameEngine.NextisBomb);

		// A saved Tutorial of 3 skips the first tutorial and lets snowballs roll within a second.
		Open("Day Hero", 1, ("Tutorial", 3));
		Run("wait 1");
		Assert.NotEqual(0, Count("+ SnowBall(Clone)"));
		Assert.Equal(0, Count("+ FirstTutorial"));
	}

	[Fact]
	public void CharacterWalksToTapsOnTheWalkAreaSlowerWithAHeavierBag() {
		Open("Day Hero");
		Vector3 start = At("Player");
		// A tap at y -4.6 lies outside the walk area, so the character must not move at all.
		Walk(0f, -4.6f, 1f);
		Assert.Equal(start, At("Player"));

		Walk(-2f, 0f, 0.5f);
		// With an empty bag, half a second covers 1.7 units.
		Assert.Equal(1.7f, Distance(start, At("Player")), 3);

		// Walking onto the last gift made, at y -3.2, picks it up. With one gift the same half
		// second covers 17 × 0.1 / 1.5 ≈ 1.133, two thirds of 1.7.
		Walk(Made("Prenda"), -3.2f, 4f);
		Assert.True(Logged("sound CatchGiftOne"));
		start = At("Player");
		Walk(0f, 0f, 0.5f);
		Assert.Equal(17 * 0.1f / 1.5f, Distance(start, At("Player")), 3);

		// Forget clears the log so each BigBagMov check sees only the next walk: the long walk to
		// (0, 1) plays no BigBagMov, while the following one to (0.1, 2) does.
		Forget();
		Walk(0f, 1f, 4f);
		Assert.False(Logged("animator Bag plays BigBagMov"));
		Forget();
		Walk(0.1f, 2f, 0.5f);
		Assert.True(Logged("animator Bag plays BigBagMov"));
	}

	[Fact]
	public void GiftsFillTheBagAndTheSleighTurnsThemIntoPointsAndCookies() {
		Open("Day Hero");
		Run("wait 8");
		// After the second tutorial, catching the gifts fills the bag with four. FULL then
		// appears, and a further catch only logs CatchFullBag, with Tutorial still 0.
		Walk(-2.1f, -3.2f, 3f);
		Assert.True(Logged("+ SecondTutorial(Clone) (0, -2)"));
		Walk(2.1f, -3.2f, 4f);
		Assert.Equal(4, Count("sound Catch") - Count("sound CatchFullBag"));
		Assert.NotNull(Find("FULL"));
		Until("sound CatchFullBag");
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));

		// Tapping the sleigh with no wait delivers the bag. Four gifts give 4 points and 4 saved
		// cookies, hide FULL, show the third tutorial and save Tutorial as 3.
		Walk(-1.2f, 3f, 0f);
		Until("PointsHUD: 4");
		Assert.Null(Find("FULL"));
		Assert.Equal(4, PlayerPrefs.GetInt("TotalBiscoitos"));
		Assert.True(Logged("+ ThirdTutorial(Clone) (0, 0.5)"));
		Assert.Equal(3, PlayerPrefs.GetInt("Tutorial"));
		// Treno first rises above y 6 and is back at exactly 4.2 two seconds after delivery.
		Run("wait 0.5");
		Assert.True(At("Treno").y > 6f);
		Run("wait 1.5");
		Assert.Equal(4.2f, At("Treno").y);

		// After the tap at (-1, 2.15), the cookie total 4 must be shown, and it must also be shown
		// and saved as the record RecordPenguin.
		Walk(-1f, 2.15f, 0f);
		Until("Cookies: Cookies: 4");
		Assert.True(Logged("Record: Record: 4"));
		Assert.Equal(4, PlayerPrefs.GetInt("RecordPenguin"));
	}

	[Fact]
	public void BombLeftAloneDamagesItsRollerUntilItsRepairButNotOnceTouched() {
		// Seed 7 puts the forced bomb in lane 3 at x 0.7. Left alone, it is removed, BotRoll3
		// shows DamagedRoll, the lane is freed and its animator stops. After 10.1 seconds
		// VarBotRoll3 is 1 and the animator runs again.
		Open("Day Hero", 7);
		GameEngine.NextisBomb = true;
		Until("+ Bomb(Clone) (0.7, -5.5)");
		Until("BotRoll3 shows DamagedRoll");
		Assert.True(Logged("- Bomb(Clone)"));
		Assert.False(GameEngine.ObjectInRoll3);
		Assert.False(Find("BotRoll3").GetComponent<Animator>().enabled);
		Run("wait 10.1");
		Assert.Equal(1, Player.VarBotRoll3);
		Assert.True(Find("BotRoll3").GetComponent<Animator>().enabled);

		// The default seed puts the bomb in lane 2 at x -0.7. Walking to it throws it away with
		// JogaBomba, so BotRoll2 never shows any state.
		Open("Day Hero");
		GameEngine.NextisBomb = true;
		Until("+ Bomb(Clone) (-0.7, -5.5)");
		Walk(-0.7f, -3.2f, 6f);
		Assert.True(Logged("sound JogaBomba") && Logged("- Bomb(Clone)"));
		Assert.Equal(0, Count("BotRoll2 shows"));
	}

	[Fact]
	public void RollerStopsUnderAWaitingGiftAndLetsGoOfItsLane() {
		// Half a second in, the first gift waits at x -2.1, with VarBotRoll1 at -1 and a stopped
		// animator. Picking the gift up frees lane 1 and restarts the animator.
		Open("Day Hero");
		Run("wait 0.5");
		Assert.Equal(-2.1f, Made("Prenda"));
		Assert.Equal(-1, Player.VarBotRoll1);
		Assert.False(Find("BotRoll1").GetComponent<Animator>().enabled);
		Walk(-2.1f, -3.2f, 3f);
		Assert.False(GameEngine.ObjectInRoll1);
		Assert.True(Find("BotRoll1").GetComponent<Animator>().enabled);

		// A damaged lane 2 still receives a Prenda20 later; once it is removed, ObjectInRoll2 is
		// false.
		Open("Day Hero");
		GameEngine.NextisBomb = true;
		Until("BotRoll2 shows DamagedRoll");
		Until("+ Prenda20(Clone) (-0.7, -5.5)");
		Until("- Prenda20(Clone)");
		Assert.False(GameEngine.ObjectInRoll2);
	}

	[Fact]
	public void CageStopsTheWalkSlowPoolHalvesTheSpeedAndIceSlides() {
		// Seed 175 brings a cage after the gift at -2.1 is taken. Four seconds of taps toward x 2
		// leave x between -1.2 and -1.1, and the cage is removed within ten seconds.
		Open("Day Hero", 175);
		Walk(-2.1f, -3.2f, 3f);
		Walk(-2.5f, 0.5f, 3f);
		Assert.True(Logged("+ TheCage(Clone) (0, 0)"));
		Walk(2f, 0.5f, 3f);
		Walk(2f, 0.5f, 1f);
		Assert.InRange(At("Player").x, -1.2f, -1.1f);
		Run("wait 10");
		Assert.True(Logged("- TheCage(Clone)"));

		// Seed 26 gives a slow pool. With one gift in the bag, 0.1 s inside it covers 5 × 0.1 /
		// 1.5 × 0.5 ≈ 0.167, half of the ≈ 0.333 expected for the same 0.1 s after a three-second
		// wait.
		Open("Day Hero", 26);
		Walk(-0.7f, -3.2f, 3f);
		Vector3 pool = At("SlowPool(Clone)");
		Walk(pool.x + 0.1f, pool.y, 3f);
		Vector3 start = At("Player");
		Walk(2f, pool.y, 0.1f);
		Assert.Equal(5 * 0.1f / 1.5f * 0.5f, Distance(start, At("Player")), 3);
		Run("wait 3");
		start = At("Player");
		Walk(-2f, pool.y + 2f, 0.1f);
		Assert.Equal(5 * 0.1f / 1.5f, Distance(start, At("Player")), 3);

		// Seed 23 gives an ice strike at (0.7, -0.4). Walking up across it plays EscorregaGelo and
		// stops y between 0.7 and 0.8; after stepping onto it, a sideways tap leaves x at 0.8.
		Open("Day Hero", 23);
		Walk(0.7f, -3.2f, 3f);
		Assert.True(Logged("+ IceStrike(Clone) (0.7, -0.4)"));
		Walk(0.8f, 3f, 4f);
		Assert.True(Logged("sound EscorregaGelo"));
		Assert.InRange(At("Player").y, 0.7f, 0.8f);

		Open("Day Hero", 23);
		Walk(0.7f, -3.2f, 3f);
		Walk(0.8f, -1.47f, 2f);
		Walk(2f, -2f, 2f);
		Assert.Equal(0.8f, At("Player").x);
		Assert.InRange(At("Player").y, 0.7f, 0.8f);
	}

	[Fact]
	public void SnowballsFreeTheirRowsAndOneThatHitsEndsTheRound() {
		// Saved Tutorial 3 skips the tutorial, RecordPenguin 5 sets the record and NDeaths 4
		// counts earlier deaths. Standing at (0.5, 3) for twelve seconds lets more than nine
		// snowballs pass without a game over.
		Open("Main Menu", 1, ("Tutorial", 3), ("RecordPenguin", 5), ("NDeaths", 4));
		Run("tap PlayButton");
		Walk(0.5f, 3f, 12f);
		Assert.True(Count("+ SnowBall(Clone)") > 9);
		Assert.False(GameEngine.GameOver);

		// At (0.6, 2.15) a snowball hits: Morrer plays, GameOver is set and NDeaths rises to 5.
		// The round's 0 cookies keep the record at 5, and the ad shows.
		Walk(0.6f, 2.15f, 0f);
		Until("animator Player plays Morrer");
		Assert.True(GameEngine.GameOver);
		Assert.Equal(5, PlayerPrefs.GetInt("NDeaths"));
		Until("+ GameOver(Clone) (0, 0)");
		Run("wait 0.1");
		Assert.True(Logged("Cookies: Cookies: 0") && Logged("Record: Record: 5") && Logged("ad shows"));
		Run("tap Back");
		Assert.Equal("Main Menu", Scene);

		// After that ad, one more death leaves NDeaths at 2, and no ad shows this time.
		Forget();
		Run("tap PlayButton");
		Until("+ GameOver(Clone) (0, 0)");
		Assert.Equal(2, PlayerPrefs.GetInt("NDeaths"));
		Assert.False(Logged("ad shows"));
	}

	[Fact]
	public void PauseStopsTheGameShowsTheAdAndResumesOnItsPanel() {
		// The scene is entered from the menu rather than opened directly, so the pause shows the
		// ad. While paused, taps neither spawn gifts nor move the character.
		Open("Main Menu");
		Run("tap PlayButton", "wait 1");
		int made = Count("+ Prenda");
		Vector3 start = At("Player");
		Run("tap PausePlay");
		Assert.True(HUDManager.InPause && Logged("ad shows") && Logged("music InGameBackgroundMusic pauses"));
		Assert.Null(Find("PausePlay"));
		Walk(-2f, 0f, 3f);
		Assert.Equal(made, Count("+ Prenda"));
		Assert.Equal(start, At("Player"));

		Forget();
		// Tapping the Quit(Clone) panel resumes play and music and brings PausePlay back; escape
		// and then MenuButton return to the menu.
		Run("tap Quit(Clone)");
		Assert.False(HUDManager.InPause);
		Assert.True(Logged("music InGameBackgroundMusic plays"));
		Assert.NotNull(Find("PausePlay"));
		Run("escape", "tap MenuButton");
		Assert.Equal("Main Menu", Scene);
	}

	[Fact]
	public void JoyStickGoesAtTheFirstRelease() {
		Open("Day Hero");
		Assert.NotNull(Find("JoyStick"));
		// A tap at (3, -5) removes the joystick hint.
		Run("tap 3 -5");
		Assert.Null(Find("JoyStick"));
	}
}
