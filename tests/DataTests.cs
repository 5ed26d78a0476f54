/*
 * Checks the game's saved data and data loading: GameStatic's defaults and their round trip
 * through PlayerPrefs, level unlocking and the full-screen ad counter, the JSON the map builder
 * logs, the TestJson scene's log, and the Md5Sum, ThreadSafeStore and Config helpers. Tests that
 * play a scene start from Game.New, which wipes PlayerPrefs before starting, so they don't see
 * each other's saved data. Log checks capture Console.Error, where Debug.Log writes.
 */
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Utilities;
using UnityEngine;
using Xunit;

public class DataTests
{
	[Fact]
	public void FirstRunSeedsDefaultsAndTheNextStartReadsSavedData()
	{
		Game.New("Home");
		var game = GameStatic.Instance;
		Assert.Equal((1, 1, true, true), (game.currentLevel, game.maxLevelUnlocked, game.soundOn, game.musicOn));
		Assert.Equal("0_0_0", PlayerPrefs.GetString(Constant.GAME_STATISTICS));
		game.currentLevel = 5;
		game.maxLevelUnlocked = 7;
		game.musicOn = false;
		game.GET_ENEMY = 12;
		game.SaveData();
		// Program.Start without Game.New keeps PlayerPrefs, so this start reads what SaveData
		// wrote; soundOn was never changed and stays true.
		Program.Start("Home");
		game = GameStatic.Instance;
		Assert.Equal((5, 7, true, false), (game.currentLevel, game.maxLevelUnlocked, game.soundOn, game.musicOn));
		Assert.Equal("12_0_0", PlayerPrefs.GetString(Constant.GAME_STATISTICS));
	}

	[Fact]
	public void LevelsUnlockUpTo60AndEverySecondCallShowsAnAd()
	{
		Game.New("Home", 59);
		var game = GameStatic.Instance;
		// Level 60 is the cap: the first call moves 59 to 60 and returns true, the second stays at
		// 60 and returns false.
		Assert.True(game.IncreaseCurrentLevel());
		Assert.False(game.IncreaseCurrentLevel());
		game.currentLevel = 3;
		game.IncreaseCurrentLevel();
		Assert.Equal((4, 60), (game.currentLevel, game.maxLevelUnlocked));
		Assert.Equal(new[] { false, true, false }, new[] { game.CanShowAdsFull(), game.CanShowAdsFull(), game.CanShowAdsFull() });
	}

	[Fact]
	public void MapBuilderLogsItsChildrenOrderedByIndex()
	{
		Game.New("BuildMap");
		// Of the lines that key M logs, exactly one starts with '[', the JSON array; Single fails
		// if there are none or several.
		string json = Game.Log(() => Game.Do("key M")).Split('\n').Single(line => line.StartsWith("["));
		var map = JsonConvert.DeserializeObject<List<MapEnemyPosition>>(json);
		Assert.Equal(new[] { 3, 2, 1 }, map.Select(e => (int)e.typeOfEnemy));
		Assert.Equal((new Vector3(1, 4), 3f, 5.5f), (map[0].LastPost, map[0].movingDelayTime[0], map[0].path[0].y));
	}

	[Fact]
	public void TestJsonLogsMapOneAndItsCount()
	{
		string log = Game.Log(() => Game.New("TestJson"));
		Assert.Contains(Function.LoadFileFromResource("Maps/1") + "\n4\n", log);
	}

	[Fact]
	public void Md5SumStoreAndConfig()
	{
		Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", Util.Md5Sum(""));
		int created = 0;
		var store = new ThreadSafeStore<int, string>(key => { created++; return "v" + key; });
		// The tuple is built left to right, so created is read after all three Gets: keys 1 and 2
		// run the factory once each, and the second Get(1) reuses the stored value, giving 2.
		Assert.Equal(("v1", "v2", "v1", 2), (store.Get(1), store.Get(2), store.Get(1), created));
		var config = JsonConvert.DeserializeObject<Config>(Function.LoadFileFromResource("Config"));
		Assert.Equal("full-screen-unit", config.applicationInfo.advinfo.admob.bannerFull);
	}
}
