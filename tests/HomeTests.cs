/*
 * Drives the Home scene with Game.Do commands (clicks on controller methods, key presses and
 * waits) and checks which panel shows by its local scale: one when shown, zero when hidden. Waits
 * of 1 to 1.2 seconds let each transition end before the scales are read. Log-based tests check
 * what the run wrote to the player log: banner and full-screen ads, music and opened URLs.
 */
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HomeTests
{
	/// <summary>
	/// Throws NullReferenceException when no active object has that name, since Game.Find then
	/// gives null.
	/// </summary>
	static Vector3 Scale(string name) { return Game.Find(name).transform.localScale; }

	[Fact]
	public void HomeScreenOpensLevelSelectRatesAndLinks()
	{
		string log = Game.Log(() =>
		{
			Game.New("Home");
			Game.Do("click HomeController OnPlayClick", "wait 1.2");
			Assert.Equal((Vector3.zero, Vector3.one), (Scale("Home"), Scale("GameSelect")));
			Game.Do("click HomeController OnBtnBackClick", "wait 1.2");
			Assert.Equal((Vector3.one, Vector3.zero), (Scale("Home"), Scale("GameSelect")));
			// These three clicks leave traces only in the log (the store link built from
			// Application.bundleIdentifier and the ad link) and in the CscAds object no longer
			// being found.
			Game.Do("click HomeController OnBtnRateClick", "click HomeController OnCscAdsClick", "click HomeController OnXCscAdsClick");
		});
		Assert.Contains("banner ad banner-top-unit at Top", log);
		Assert.Contains("music bg_home_2", log);
		Assert.Contains("OpenURL market://details?id=com.example.shooter", log);
		Assert.Contains("OpenURL https://example.com/", log);
		Assert.Null(Game.Find("CscAds"));
	}

	[Fact]
	public void SettingsToggleAndEscapeFollowsTheOpenPanel()
	{
		Game.New("Home");
		Game.Do("click HomeController OnSettingClick", "click HomeController OnLockSceneClick", "wait 1");
		Assert.Equal(Vector3.one, Scale("PopupSetting"));
		Game.Do("click HomeController OnPopupGameSettingBtnMusicEnableClick", "click HomeController OnPopupGameSettingBtnSoundEnableClick");
		// Disabling music and sound turns both flags off and stops the music source.
		Assert.False(GameStatic.Instance.musicOn || GameStatic.Instance.soundOn || SoundController.Instance.music.isPlaying);
		Assert.Null(Game.Find("BtnMusicEnable"));
		Game.Do("click HomeController OnPopupGameSettingBtnMusicDisableClick");
		Assert.True(GameStatic.Instance.musicOn && SoundController.Instance.music.isPlaying);
		// Escape acts on whatever is open: it closes the settings popup back to Home, on Home it
		// opens the exit popup, the next one closes that, and from level select it returns Home.
		Game.Do("key Escape", "wait 1.2");
		Assert.Equal((Vector3.zero, Vector3.one), (Scale("PopupSetting"), Scale("Home")));
		Game.Do("key Escape", "wait 1.2");
		Assert.Equal((Vector3.one, Constant.TYPE_OF_SCENE_POPUP.Exit), (Scale("PopupExitGame"), GameStatic.Instance.typeScene_Popup));
		Game.Do("key Escape", "wait 1.2");
		Assert.Equal((Vector3.zero, Vector3.one), (Scale("PopupExitGame"), Scale("Home")));
		Game.Do("click HomeController OnPlayClick", "wait 1.2", "key Escape", "wait 1.2");
		Assert.Equal((Vector3.one, Constant.TYPE_OF_SCENE_POPUP.Home), (Scale("Home"), GameStatic.Instance.typeScene_Popup));
	}

	[Fact]
	public void ExitYesSavesTheSettingsForTheNextStart()
	{
		Game.New("Home");
		Game.Do("click HomeController OnSettingClick", "wait 1", "click HomeController OnPopupGameSettingBtnSoundEnableClick",
			"key Escape", "wait 1.2", "click HomeController OnExitGameClick", "wait 1", "click HomeController OnPopupGameExitBtnYesClick");
		// The Yes button ends in Application.Quit, which in the stub only sets
		// Engine.quitRequested.
		Assert.True(Engine.quitRequested);
		// Restarting without Game.New reads the saved preferences: sound stays off as set before
		// exit, music keeps its default.
		Program.Start("Home");
		Assert.False(GameStatic.Instance.soundOn);
		Assert.True(GameStatic.Instance.musicOn);
	}

	[Fact]
	public void LevelSelectStartsOnlyUnlockedLevels()
	{
		Game.New("Home", 11);
		// With level 11 unlocked, level 12 is refused and the scene stays Home.
		Game.Do("click HomeController OnPlayClick", "wait 1.2", "click GameSelect OnLevelClick 12");
		Assert.Equal("Home", SceneManager.GetActiveScene().name);
		Game.Do("click GameSelect OnLevelClick 11");
		Assert.Equal(("Demo Boss", 11), (SceneManager.GetActiveScene().name, GameStatic.Instance.currentLevel));
		// Exactly one GameStatic exists after the scene change.
		Assert.Single(Object.FindObjectsOfType<GameStatic>());
	}

	[Fact]
	public void EverySecondReturnHomeShowsAFullScreenAd()
	{
		string log = Game.Log(() =>
		{
			Game.New("Demo");
			// Each wait 0.1 lets the pending scene load at the next frame; scene Demo returns
			// there for the second trip Home, and only one of the two returns logs a full-screen
			// ad.
			Game.Do("click InGameUI OnHomeClick", "wait 0.1", "scene Demo", "click InGameUI OnHomeClick", "wait 0.1");
		});
		Assert.Single(log.Split('\n'), line => line == "full-screen ad full-screen-unit");
	}
}
