/*
 * Checks the main menu and level selection through scenes opened by Play. Play.Fresh starts with
 * no saved prefs. Reopening MainMenu with Play.Open shows what the next start reads back from
 * PlayerPrefs, such as the entered name and the sound setting. The selection test sets lockFrom
 * and LevelNo before opening its scene, and reads child 1 of each level button as its lock and
 * child 2 as its highlight.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Job01_FirstLaunchAsksForANameGreetsItAndGreetsItOnTheNextStart()
	{
		MainMenuUI menu = Play.Fresh();
		// A fresh launch stores Sound 0 and FirstTime 1 and shows the name screen. Cross only
		// hides the screen, so the next start asks again.
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
		Assert.True(menu.EnterNameFullScreen.activeSelf);
		menu.Cross();
		Assert.False(menu.EnterNameFullScreen.activeSelf);

		menu = Play.Open<MainMenuUI>("MainMenu");
		Assert.True(menu.EnterNameFullScreen.activeSelf);
		menu.InputText.text = "Ann";
		// NameController builds the greeting with two spaces before the name.
		menu.NameController();
		Assert.Equal("Hello  Ann", menu.HelloNameText.text);

		menu = Play.Open<MainMenuUI>("MainMenu");
		Assert.False(menu.EnterNameFullScreen.activeSelf);
		Assert.True(menu.HelloNameText.enabled);
		Assert.Equal("Hello  Ann", menu.HelloNameText.text);
	}

	[Fact]
	public void Job02_SettingsSoundToggleMutesAndTheNextStartFollowsIt()
	{
		MainMenuUI menu = Play.Fresh();
		menu.SettingClick();
		Assert.True(menu.Setting.activeSelf);
		// SoundToggleClick reads the toggle, so the toggle is set first. Off mutes the listener
		// and stores 1 in Sound and GameSounds; on restores volume 1 and stores 0.
		menu.soundToggle.isOn = false;
		menu.SoundToggleClick();
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameSounds"));
		menu.BackClick();
		Assert.False(menu.Setting.activeSelf);

		menu = Play.Open<MainMenuUI>("MainMenu");
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(menu.SOff.activeSelf);
		menu.soundToggle.isOn = true;
		menu.SoundToggleClick();
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("GameSounds"));
	}

	[Fact]
	public void Job03_PlayOpensLevelSelectionWithItsAdEventAndLinksOpen()
	{
		MainMenuUI menu = null;
		// Everything runs inside Output so the printed link call, the analytics event and the
		// banner request can be checked; exactly one banner request is expected.
		string output = Play.Output(() =>
		{
			menu = Play.Fresh();
			menu.openLink("https://example.org/farm");
			menu.PlayClick();
			Engine.Run(0.1f);
		});
		Assert.Contains("OpenURL https://example.org/farm", output);
		Assert.True(menu.GameSounds.ButtonAudioSource.isPlaying);
		Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
		Assert.Contains("Flurry event: PlayButtonPress", output);
		Assert.Single(Regex.Matches(output, "Banner ad asked for"));
	}

	[Fact]
	public void Job04_LevelSelectionOpensOnlyUnlockedLevelsAndMovesOn()
	{
		Play.Fresh();
		// With lockFrom 2, level 2 is open and level 3 is locked, and LevelNo 1 lights level 1.
		PlayerPrefs.SetInt("lockFrom", 2);
		PlayerPrefs.SetInt("LevelNo", 1);
		SelectionUI selection = Play.Open<SelectionUI>("LevelSelection");
		bool Locked(int i) => selection.Levels[i].transform.GetChild(1).gameObject.activeSelf;
		bool Lit(int i) => selection.Levels[i].transform.GetChild(2).gameObject.activeSelf;
		Assert.False(Locked(2));
		Assert.True(Locked(3));
		Assert.True(Lit(1));

		// Pressing locked level 5 changes neither LevelNo nor the highlight, while pressing open
		// level 2 moves both.
		selection.LevelBPressed(5);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Lit(1));
		Assert.False(Lit(5));
		selection.LevelBPressed(2);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Lit(2));
		Assert.False(Lit(1));

		selection.NextPanelClick();
		Assert.True(selection.Panel2.activeSelf);
		Assert.False(selection.Panel1.activeSelf);
		selection.PrePanelClick();
		Assert.True(selection.Panel1.activeSelf);

		// NextClick loads gameplay with the chosen level 2.
		selection.NextClick();
		Engine.Run(0.1f);
		Assert.Equal(2, Object.FindObjectOfType<GamePlayController>().LevelNo);
		Play.Open<SelectionUI>("LevelSelection").HomeClick();
		Engine.Run(0.1f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}
}
