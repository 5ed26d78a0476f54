/*
 * A singleton that lasts across scenes and holds player progress, sound and music settings, and
 * statistics. Awake loads these from PlayerPrefs, or writes defaults on first launch. SaveData
 * writes them back on pause and quit. The statistics are kept as one string of three
 * underscore-joined counters. The class also keeps the bullet, item and life carried from one
 * level to the next, and an ad counter.
 */
using UnityEngine;

public class GameStatic : MonoBehaviour
{
	/// <summary>
	/// The first Awake claims this; any later copy calls Destroy on its own game object.
	/// </summary>
	private static GameStatic instance;
	public int currentLevel;
	public int maxLevelUnlocked;
	public bool soundOn;
	public bool musicOn;
	public AssemblyCSharp.Constant.TYPE_OF_SCENE_POPUP typeScene_Popup;
	public AssemblyCSharp.Constant.TYPE_OF_BULLET currentBullet;
	public AssemblyCSharp.Constant.TYPE_OF_ITEM currentItem;
	public int currentLife;
	public int GET_ENEMY;
	public int GET_ENEMY_BULLET;
	// 0_0_0
	public int NUMBER_OF_DEATH;
	/// <summary>
	/// Stored as "a_b_c": GET_ENEMY, GET_ENEMY_BULLET and NUMBER_OF_DEATH in that order.
	/// </summary>
	private string GAME_STATISTICS;
	public int isLoginGooglePlay;
	public bool showFullAds;
	public int adsCount;
	public bool topBannerIsLoaded = true;

    

	public static GameStatic Instance
	{
		get { return instance; }
	}

	// Use this for initialization
	protected void Awake()
	{
		Debug.Log("Awake1");
		if (instance != null)
		{
			Destroy(this.gameObject);
			Debug.Log("instance != null " + this.GetInstanceID());
		}
		else
		{
			Debug.Log("instance == null" + this.GetInstanceID());
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		// Only the current-level key marks an earlier launch; the other keys are then read as they
		// are, and PlayerPrefs.GetInt gives 0 for any missing key.
		if (PlayerPrefs.HasKey(AssemblyCSharp.Constant.GAME_CURRENT_LEVEL))
		{
			currentLevel = PlayerPrefs.GetInt(AssemblyCSharp.Constant.GAME_CURRENT_LEVEL);
			maxLevelUnlocked = PlayerPrefs.GetInt(AssemblyCSharp.Constant.GAME_UNLOCKED_LEVEL);
			soundOn = AssemblyCSharp.Function.Convert01ToBoolean(PlayerPrefs.GetInt(AssemblyCSharp.Constant.GAME_SOUND));
			musicOn = AssemblyCSharp.Function.Convert01ToBoolean(PlayerPrefs.GetInt(AssemblyCSharp.Constant.GAME_MUSIC));
			GAME_STATISTICS = PlayerPrefs.GetString(AssemblyCSharp.Constant.GAME_STATISTICS);
			isLoginGooglePlay = PlayerPrefs.GetInt(AssemblyCSharp.Constant.GAME_IS_LOGIN_GOOGLEPLAY);
		}
		else
		{
			// First launch starts at level 1 with sound and music on and all statistics zero.
			PlayerPrefs.SetInt(AssemblyCSharp.Constant.GAME_CURRENT_LEVEL, 1);
			PlayerPrefs.SetInt(AssemblyCSharp.Constant.GAME_UNLOCKED_LEVEL, 1);
			PlayerPrefs.SetInt(AssemblyCSharp.Constant.GAME_SOUND, 1);
			PlayerPrefs.SetInt(AssemblyCSharp.Constant.GAME_MUSIC, 1);
			PlayerPrefs.SetString(AssemblyCSharp.Constant.GAME_STATISTICS, "0_0_0");
			PlayerPrefs.SetInt(AssemblyCSharp.Constant.GAME_IS_LOGIN_GOOGLEPLAY, 0);
			currentLevel = maxLevelUnlocked = 1;
			soundOn = musicOn = true;
			GAME_STATISTICS = "0_0_0";
			isLoginGooglePlay = 0;
		}
		typeScene_Popup = AssemblyCSharp.Constant.TYPE_OF_SCENE_POPUP.Home;
	}

	// Use this for initialization
	void Start()
	{
		Debug.Log(this.GetInstanceID());
	}

	void Update()
	{
		Debug.Log(this.GetInstanceID());
	}

	private void SetGameStatistics()   
	{
		// Example: "12_5_3" gives 12, 5 and 3. A string with fewer than three parts or a
		// non-number throws.
		string[] list = GAME_STATISTICS.Split(new char[] { '_' });
		GET_ENEMY = int.Parse(list[0]);
		GET_ENEMY_BULLET = int.Parse(list[1]);
		NUMBER_OF_DEATH = int.Parse(list[2]);
	}

	private string SetStringGameStatistics()
	{
		// The inverse of SetGameStatistics: 12, 5 and 3 become "12_5_3".
		return GET_ENEMY.ToString() + '_' + GET_ENEMY_BULLET.ToString() + '_' + NUMBER_OF_DEATH.ToString();
	}


	public void SaveData()
	{
		PlayerPrefs.SetInt(AssemblyCSharp.Constant.GAME_CURRENT_LEVEL, currentLevel);
		PlayerPrefs.SetInt(AssemblyCSharp.Constant.GAME_UNLOCKED_LEVEL, maxLevelUnlocked);
		PlayerPrefs.SetInt(AssemblyCSharp.Constant.GAME_SOUND, AssemblyCSharp.Function.ConvertBooleanTo01(soundOn));
		PlayerPrefs.SetInt(AssemblyCSharp.Constant.GAME_MUSIC, AssemblyCSharp.Function.ConvertBooleanTo01(musicOn));
		PlayerPrefs.SetString(AssemblyCSharp.Constant.GAME_STATISTICS, SetStringGameStatistics());
		PlayerPrefs.SetInt(AssemblyCSharp.Constant.GAME_IS_LOGIN_GOOGLEPLAY, isLoginGooglePlay);
		// Flushes the values set above to storage.
		PlayerPrefs.Save();
	}

	public bool IncreaseCurrentLevel()
	{
		// Levels stop at 60, where the method returns false and nothing changes. The unlock count
		// only rises when play moves past it: current 5 and max 10 gives 6 and 10, but current 10
		// and max 10 gives 11 and 11.
		if (currentLevel < 60)
		{
			currentLevel++;
			if (maxLevelUnlocked < currentLevel)
			{
				maxLevelUnlocked++;
			}
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Saves on both pause and resume, because pauseStatus is not checked.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		Debug.Log("Pause");
		SaveData();
	}

	void OnApplicationQuit()
	{
		SaveData();
	}

	public void SaveCurrentGameStatics(int currentLife)
	{
		// State is carried over only when the player holds a bullet other than type 1. Otherwise
		// all three values go back to their defaults, including life 0.
		if (PlayerController.Instance.pM.currentBullet != (int)AssemblyCSharp.Constant.TYPE_OF_BULLET.BULLET_TYPE_1)
		{
			this.currentBullet = (AssemblyCSharp.Constant.TYPE_OF_BULLET)PlayerController.Instance.pM.currentBullet;
			this.currentItem = PlayerController.Instance.currentItem;
			this.currentLife = currentLife;
		}
		else
		{
			ResetCurrentGameStatics();
		}
	}

	public void ResetCurrentGameStatics()
	{
		currentBullet = AssemblyCSharp.Constant.TYPE_OF_BULLET.BULLET_TYPE_1;
		currentItem = AssemblyCSharp.Constant.TYPE_OF_ITEM.item_null;
		currentLife = 0;
	}

	public bool CanShowAdsFull()
	{
		// True on every second call: calls 1, 2 and 3 give false, true and false.
		adsCount++;
		if (adsCount % 2 == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
