/*
 * Checks the splash, the main menu, the Upgrades shop and the ad through GameTest. Each test opens
 * a scene on fresh saved values, taps named objects or presses escape, then reads the log, the
 * active scene, saved values and static flags. Log lines are matched whole, so any change to how
 * an object's state or text is written breaks these checks.
 */
using UnityEngine;
using Xunit;

/// <summary>The splash, the main menu, the shop and the ads.</summary>
public class MenuTests : GameTest {

	/// <summary>
	/// The six entries that the MenuList button shows and hides as one group.
	/// </summary>
	static readonly string[] Items = { "LeaderBoard", "Achievements", "Upgrades", "Creditos", "Tutorial", "Login" };

	[Fact]
	public void SplashTracksAnimatesAndOpensTheMenu() {
		// Within three seconds the splash starts tracking, plays its four part animations and the
		// Mastigar sound, and hands over to Main Menu.
		Open("Splash");
		Run("wait 3");
		Assert.True(Logged("tracking started"));
		foreach (string part in new[] { "CaraCyvatraObj", "DenteCimaObj", "DenteBaixoObj", "CyvatraLetraObj" }) {
			Assert.True(Logged("animation " + part + " plays"), part);
		}
		Assert.True(Logged("sound Mastigar"));
		Assert.Equal("Main Menu", Scene);
	}

	[Fact]
	public void MenuShowsCookiesPlaysMusicAndTogglesTheSavedSound() {
		Open("Main Menu", 1, ("TotalBiscoitos", 7));
		Assert.True(Logged("BiscoitosText: 7"));
		Assert.True(Logged("music MenusBackgroundMusic plays"));
		// Each Sound tap flips the saved SoundOn between 0 and 1, swaps the icon, and pauses or
		// resumes the menu music.
		Run("tap Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));
		Assert.True(Logged("Sound shows SSoundOff") && Logged("music MenusBackgroundMusic pauses"));
		Forget();
		Run("tap Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
		Assert.True(Logged("Sound shows SSoundOn") && Logged("music MenusBackgroundMusic plays"));

		// A saved SoundOn of 0 shows the off icon at start and never starts the music.
		Open("Main Menu", 1, ("SoundOn", 0));
		Assert.True(Logged("Sound shows SSoundOff"));
		Assert.False(Logged("music MenusBackgroundMusic plays"));
	}

	[Fact]
	public void MenuListShowsAndHidesTheSixItemsTogether() {
		Open("Main Menu");
		Run("tap MenuList");
		Assert.All(Items, item => Assert.NotNull(Find(item)));
		Run("tap MenuList");
		Assert.All(Items, item => Assert.Null(Find(item)));
	}

	[Fact]
	public void PlayTutorialAndUpgradesButtonsOpenTheirScenes() {
		Open("Main Menu");
		Run("tap PlayButton");
		Assert.Equal("Day Hero", Scene);

		Open("Main Menu");
		// Even with the HUD's MenuClick disabled, PlayButton must still open Day Hero.
		Find("HUD").GetComponent<MenuClick>().enabled = false;
		Run("tap PlayButton");
		Assert.Equal("Day Hero", Scene);

		Open("Main Menu");
		Run("tap MenuList", "tap Tutorial");
		Assert.Equal("Day Hero", Scene);

		Open("Main Menu");
		Run("tap MenuList", "tap Upgrades");
		Assert.Equal("Upgrades", Scene);
	}

	[Fact]
	public void QuitPromptOpensClosesOnItsPanelAndQuits() {
		Open("Main Menu");
		// Back opens the quit prompt, pausing and hiding Back; tapping the prompt's panel closes
		// it again.
		Run("tap Back");
		Assert.True(HUDManager.InPause);
		Assert.NotNull(Find("Quit(Clone)"));
		Assert.Null(Find("Back"));
		Assert.True(Logged("music MenusBackgroundMusic pauses"));

		Run("tap Quit(Clone)");
		Assert.False(HUDManager.InPause);
		Assert.Null(Find("Quit(Clone)"));
		Assert.NotNull(Find("Back"));

		// Two escapes leave the prompt open with only one more made, and Confirm quits.
		Run("escape", "escape");
		Assert.True(HUDManager.InPause);
		Assert.Equal(2, Count("+ Quit(Clone)"));
		Run("tap Confirm");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void ShopLightsSavedLevelsAndBuysOnlyWithTwoCookies() {
		// Saved TotalStrength 3 lights levels only up to Strength3. With 3 cookies a lives upgrade
		// costs 2, leaving 1 cookie and TotalLifes at 2. The remaining single cookie then buys no
		// luck, so TotalLuck stays unset and the total stays 1.
		Open("Upgrades", 1, ("TotalStrength", 3), ("TotalBiscoitos", 3));
		Assert.True(Logged("Strength3 shows FishOn"));
		Assert.False(Logged("Strength4 shows FishOn") || Logged("Lifes2 shows FishOn"));

		Run("tap LIFES_BUTTON");
		Assert.True(Logged("Lifes2 shows FishOn") && Logged("BiscoitosText: 1"));
		Assert.Equal(2, PlayerPrefs.GetInt("TotalLifes"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalBiscoitos"));

		Forget();
		Run("tap LUCK_BUTTON");
		Assert.False(Logged("Luck1 shows FishOn"));
		Assert.Equal(-1, PlayerPrefs.GetInt("TotalLuck", -1));
		Assert.Equal(1, HUDManager.TotalBiscoitos);

		Run("tap Back");
		Assert.Equal("Main Menu", Scene);
	}

	[Fact]
	public void AdShowsOnlyOnceLoadedAndClosingItResetsDeathsAndLoadsTheNext() {
		// When Day Hero is opened directly, pausing shows no ad. From the menu with NDeaths 3,
		// Back shows the ad, sets NDeaths to 1 and leaves AdMobCarregado true.
		Open("Day Hero");
		Run("tap PausePlay");
		Assert.False(Logged("ad shows"));

		Open("Main Menu", 1, ("NDeaths", 3));
		Run("tap Back");
		Assert.True(Logged("ad shows"));
		Assert.Equal(1, PlayerPrefs.GetInt("NDeaths"));
		Assert.True(Video.AdMobCarregado);
	}

	[Fact]
	public void StartReportsLinesItCannotReadAndNamesNotInTheScene() {
		// A line with no known command, a tap on a name that is not active and a wait with no
		// number each log a report.
		Open("Main Menu");
		Run("jump", "tap Nobody", "wait soon");
		Assert.True(Logged("cannot read: jump") && Logged("no active object Nobody") && Logged("cannot read: wait soon"));
	}
}
