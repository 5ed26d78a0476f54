/*
 * Runs a boss level: Start picks the life count, shows it and the level number, and loads the
 * level's enemy position list from "Maps/<level>". GameStart then gives the player control and
 * fire and asks BossController for the first spawn. Kills arrive through ReduceEnemyCount and the
 * boss death through SetBossDied, and both end in CheckGameVictory. Die and Reborn change
 * gameLife, reset the player and the progress bar, and refresh the life text.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using DG.Tweening;
using UnityEngine.UI;

public class GameBossController : MonoBehaviour
{

	private static GameBossController _instance;

	/// <summary>
	/// Finds the scene's instance on first use and caches it; returns null while no such object
	/// exists.
	/// </summary>
	public static GameBossController Instance {
			
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<GameBossController> ();
			}
			
			return _instance;
		}
	}
	public TextMesh txtGameScore;//score trong lúc chơi
	public TextMesh txtGameLife;//row hiển thị mạng
	public TextMesh txtLevel;//index cấp độ
	public GameObject spanwer;//point spawn enemy
	public GameObject Explosion;//text no
	public GameObject DropItem;//item add
	public bool spawnEnemyPlz;//yeu cầu spawn enemy
	public bool isBossDied;//boss chết
	public int enemyCount;//số quái hiện tại
	public int gameScore;//Số điểm trò chơi
	int gameLife;//số mạng còn lại
	public List<MapEnemyPosition> ListMapEnemyPosition;//list vị trí spawn quái
	public int listMapEnemyPositionCurrentIndex;
	void Start ()
	{
		SetupData ();
		UpdateLife ();
		SetupTxtLevel ();
	}
	void SetupTxtLevel ()
	{
		txtLevel.text = "LEVEL " + GameStatic.Instance.currentLevel.ToString ();
	}
	void SetupData ()
	{
		// A stored life count of 0 is taken as unset, so a new run starts with 3 lives.
		if (GameStatic.Instance.currentLife != 0) {
			gameLife = GameStatic.Instance.currentLife;
		} else {
			gameLife = 3;
		}
		enemyCount = 0;
		isBossDied = false;
		ListMapEnemyPosition = Function.GetListEnemyFromMap ("Maps/" + GameStatic.Instance.currentLevel.ToString ());
	}

	public void GameStart ()
	{
		PlayerController.Instance.canControll = true;
		PlayerController.Instance.StartFire ();
		BossController.Instance.SpawnEnemy ();
	}
	public void CheckGameVictory ()
	{
		// Needs both the boss dead and enemyCount below zero; starting from 0, a single
		// ReduceEnemyCount call brings it to -1.
		if (isBossDied && enemyCount < 0) {
			GameStatic.Instance.SaveCurrentGameStatics (gameLife);
			
			PlayerController.Instance.isImmortal = true;
			
			InGameUIController.Instance.GameVictory ();
			
			SoundController.Instance.PlayVictory ();
			PlayerController.Instance.StopFire ();
		}
	}
	public void SetBossDied ()
	{
		isBossDied = true;
		CheckGameVictory ();
	}
	public void ReduceEnemyCount ()
	{
		enemyCount--;
		CheckGameVictory ();
		// Runs only after a spawn was requested and the count is at or below zero; clearing
		// spawnEnemyPlz afterwards limits it to one spawn per request.
		if (enemyCount <= 0 && spawnEnemyPlz) {
			ListMapEnemyPosition [listMapEnemyPositionCurrentIndex].movingDelayTime [0] = 6;
			BossController.Instance.SpawnEnemy ();
			spawnEnemyPlz = false;
		}
	}

	//ADD điểm
	public void AddGameScore (int score)
	{
		gameScore += score;
		UpdateScore ();
	}

	//trừ điểm
	public void MinusGameScore (int score)
	{
		gameScore -= score;
		UpdateScore ();
	}
	
	void UpdateScore ()
	{
	}
	void UpdateLife ()
	{
		txtGameLife.text = gameLife.ToString ();
	}

	//tạm dừng game
	void GamePause ()
	{
	}
	//thoát Pause resume game
	void GameResume ()
	{
	}
	public void Die ()
	{
		// Calls with no lives left change nothing; with 1 life the count drops to 0 and the
		// game-over branch runs instead of a respawn.
		if (gameLife > 0) {
			gameLife--;
			if (gameLife > 0) {
				PlayerController.Instance.ReSetLife ();
			} else {
				PlayerController.Instance.StopFire ();
				InGameUIController.Instance.GameOver ();
				SoundController.Instance.PlayGame_over ();
			}
			UpdateLife ();
			ProgressBarController.Instance.ReSetValue ();
		}
	}

	public void Reborn ()
	{
		// Adds a life with no upper limit.
		gameLife++;
		PlayerController.Instance.ReSetLife ();
		ProgressBarController.Instance.ReSetValue ();
		UpdateLife ();
	}
}
