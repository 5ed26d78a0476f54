/*
 * Runs a normal level: Start picks the life count, loads the level's enemy position list, sets
 * enemyCount to its size, asks the spawner object to spawn, and at once gives the player control
 * and fire. Kills arrive through ReduceEnemyCount, which ends the level when the level total
 * reaches zero and asks DemoSpawnerEnemyController for more once the screen is empty and a spawn
 * was requested. Die and Reborn change gameLife and reset the player and progress bar.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using DG.Tweening;
using UnityEngine.UI;

public class GameControllerScript : MonoBehaviour
{

	private static GameControllerScript _instance;

	/// <summary>
	/// Finds the scene's instance on first use and caches it; returns null while no such object
	/// exists.
	/// </summary>
	public static GameControllerScript Instance {
			
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<GameControllerScript> ();
			}
			
			return _instance;
		}
	}
	public TextMesh txtGameScore;//score trong lúc chơi
	public TextMesh txtGameLife;//row hiển thị mạng
	public TextMesh txtLevel;//index cấp độ
	public GameObject spanwer;//point spawn enemy
	public GameObject DropItem;//item add
	public int enemyCount;//số quái trong level
	public int enemyCurrent;//số quái trên màn hình
	public int gameScore;//Số điểm trò chơi
	int gameLife;//số mạng còn lại
	public List<MapEnemyPosition> ListMapEnemyPosition;//list vị trí spawn quái
	public int listMapEnemyPositionCurrentIndex;
	public bool spawnEnemyPlz;
	void Start ()
	{
		SetupData ();
		UpdateLife ();
		SetupTxtLevel ();
		PlayerController.Instance.canControll = true;
		PlayerController.Instance.StartFire ();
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
		ListMapEnemyPosition = Function.GetListEnemyFromMap ("Maps/" + GameStatic.Instance.currentLevel.ToString ());
		enemyCount = ListMapEnemyPosition.Count;
		// SendMessage calls SpawnEnemy by name on the spanwer object's scripts, so the list and
		// count are set before it runs.
		spanwer.SendMessage ("SpawnEnemy");
	}
	//get map 1 lam data fake
	void SetupFakeData ()
	{
		ListMapEnemyPosition = Function.GetListEnemyFromMap ("Maps/1");
		enemyCount = ListMapEnemyPosition.Count;
		spanwer.SendMessage ("SpawnEnemy");
	}

	public void ReduceEnemyCount ()
	{
		enemyCount--;
		enemyCurrent--;
		// Victory happens only on reaching exactly 0; a map with 5 entries wins on the fifth kill.
		if (enemyCount == 0) {
			GameStatic.Instance.SaveCurrentGameStatics (gameLife);
			
			PlayerController.Instance.isImmortal = true;
			
			InGameUIController.Instance.GameVictory ();
			
			SoundController.Instance.PlayVictory ();
			PlayerController.Instance.StopFire ();
		}
		if (enemyCurrent <= 0 && spawnEnemyPlz) {
			// The flag is cleared before spawning, so one spawn per request.
			spawnEnemyPlz = false;
			ListMapEnemyPosition [listMapEnemyPositionCurrentIndex].movingDelayTime [0] = 6;
			DemoSpawnerEnemyController.Instance.SpawnEnemy ();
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
		txtGameScore.text = gameScore.ToString ();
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
