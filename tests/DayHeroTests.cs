using System;
using UnityEngine;
using Xunit;

/// <summary>The game scene: spawning, walking, gifts, the sleigh, traps, snowballs and pause.</summary>
public class DayHeroTests : GameTest {

	static float Distance(Vector3 a, Vector3 b) {
		return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	[Fact]
	public void EngineFillsEachFreeLaneOnceAndRollsSnowballsOnlyAfterTheTutorial() {
		Open("Day Hero");
		Run("wait 8");
		Assert.Equal(4, Count("+ Prenda"));
		Assert.True(GameEngine.ObjectInRoll1 && GameEngine.ObjectInRoll2 && GameEngine.ObjectInRoll3 && GameEngine.ObjectInRoll4);
		Assert.True(Logged("+ FirstTutorial(Clone) (0, 2)"));
		Assert.Equal(0, Count("+ SnowBall"));

		Open("Day Hero");
		GameEngine.NextisBomb = true;
		Until("sound RisoMalefico");
		Assert.Equal(1, Count("+ Bomb(Clone)"));
		Assert.False(GameEngine.NextisBomb);

		Open("Day Hero", 1, ("Tutorial", 3));
		Run("wait 1");
		Assert.NotEqual(0, Count("+ SnowBall(Clone)"));
		Assert.Equal(0, Count("+ FirstTutorial"));
	}

	[Fact]
	public void CharacterWalksToTapsOnTheWalkAreaSlowerWithAHeavierBag() {
		Open("Day Hero");
		Vector3 start = At("Player");
		Walk(0f, -4.6f, 1f);
		Assert.Equal(start, At("Player"));

		Walk(-2f, 0f, 0.5f);
		Assert.Equal(1.7f, Distance(start, At("Player")), 3);

		Walk(Made("Prenda"), -3.2f, 4f);
		Assert.True(Logged("sound CatchGiftOne"));
		start = At("Player");
		Walk(0f, 0f, 0.5f);
		Assert.Equal(17 * 0.1f / 1.5f, Distance(start, At("Player")), 3);
	}

	[Fact]
	public void GiftsFillTheBagAndTheSleighTurnsThemIntoPointsAndCookies() {
		Open("Day Hero");
		Run("wait 8");
		Walk(-2.1f, -3.2f, 3f);
		Assert.True(Logged("+ SecondTutorial(Clone) (0, -2)"));
		Walk(2.1f, -3.2f, 4f);
		Assert.Equal(4, Count("sound Catch") - Count("sound CatchFullBag"));
		Assert.NotNull(Find("FULL"));
		Until("sound CatchFullBag");
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));

		Walk(-1.2f, 3f, 0f);
		Until("PointsHUD: 4");
		Assert.Null(Find("FULL"));
		Assert.Equal(4, PlayerPrefs.GetInt("TotalBiscoitos"));
		Assert.True(Logged("+ ThirdTutorial(Clone) (0, 0.5)"));
		Assert.Equal(3, PlayerPrefs.GetInt("Tutorial"));
		Run("wait 0.5");
		Assert.True(At("Treno").y > 6f);
		Run("wait 1.5");
		Assert.Equal(4.2f, At("Treno").y);

		Walk(-1f, 2.15f, 0f);
		Until("Cookies: Cookies: 4");
		Assert.True(Logged("Record: Record: 4"));
		Assert.Equal(4, PlayerPrefs.GetInt("RecordPenguin"));
	}
}
