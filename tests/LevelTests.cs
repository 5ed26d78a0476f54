/*
 * Plays the Demo and Demo Boss scenes and checks level flow: winning through the waves, losing
 * lives and rebirth, bullet damage and pooling, pickups, carrying the loadout to the next level,
 * the star background, the boss fight, its volley and its health bar. Time advances through
 * Game.Do waits or through Engine.Frame loops bounded by a frame count, so a Victory that never
 * appears fails an assertion instead of hanging. OnScreen's y > -50 filter leaves out enemies
 * parked at (-99, -99).
 */
using System;
using Object = UnityEngine.Object;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
	static string Life() { return Game.Find("Life").GetComponent<TextMesh>().text; }

	static EnemyController[] OnScreen() { return Object.FindObjectsOfType<EnemyController>().Where(e => e.transform.position.y > -50).ToArray(); }

	[Fact]
	public void NormalLevelIsWonAfterItsWavesAndLeadsToTheNext()
	{
		Game.New("Demo");
		var player = PlayerController.Instance;
		player.isImmortal = true;
		// The player is made immortal and each frame moved to y -5 beneath the first enemy below y
		// 6; 1800 frames are 60 seconds at the stub's 30 frames a second.
		for (int frame = 0; frame < 1800 && Game.Find("Victory") == null; frame++)
		{
			var enemy = OnScreen().FirstOrDefault(e => e.transform.position.y < 6);
			if (enemy != null) player.transform.position = new Vector3(enemy.transform.position.x, -5);
			Engine.Frame();
		}
		Assert.NotNull(Game.Find("Victory"));
		// When Victory appears, the wave index stands at 4.
		Assert.Equal(4, GameControllerScript.Instance.listMapEnemyPositionCurrentIndex);
		Game.Do("click InGameUI OnNextLevelClick");
		Assert.Equal(("Demo", "LEVEL 2"), (SceneManager.GetActiveScene().name, Game.Find("Level").GetComponent<TextMesh>().text));
	}

	[Fact]
	public void PlayerLosesLivesToGameOverAndIsReborn()
	{
		Game.New("Demo");
		var bullet = DemoSpawnerEnemyController.Instance.enemy.GetComponent<EnemyController>().bullet2;
		// A bullet is spawned on the player three times, 2.5 seconds apart; the three hits bring
		// the life text to 0 and show GameOver.
		for (int i = 0; i < 3; i++)
		{
			Object.Instantiate(bullet, PlayerController.Instance.transform.position, Quaternion.identity);
			Game.Do("wait 2.5");
		}
		Assert.Equal("0", Life());
		Assert.NotNull(Game.Find("GameOver"));
		Game.Do("click InGameUI OnRebornClick");
		Assert.Equal("1", Life());
		Assert.Null(Game.Find("GameOver"));
	}

	[Fact]
	public void BulletsHitByTypeKillEnemiesAndExplosionsGoBackToThePool()
	{
		Game.New("Demo");
		Game.Do("wait 3.5");
		// Vector3 == matches within 1e-5, so this picks the one enemy at (2, 4) after 3.5 seconds;
		// Single fails if none or several are there.
		var enemy = OnScreen().Single(e => e.transform.position == new Vector3(2, 4));
		enemy.eM.hp = 1000;
		PlayerController.Instance.pM.currentBullet = 3;
		Game.Do("hold RightArrow 0.4", "wait 1");
		// With hp raised to 1000 and bullet type 3, each hit removes 140, so the loss is a
		// multiple of 140: three hits leave 580.
		Assert.True(enemy.eM.hp < 1000 && (1000 - enemy.eM.hp) % 140 == 0);
		string log = Game.Log(() => Game.Do("wait 3"));
		Assert.Contains("sound explode_quai", log);
		// Dying plays explode_quai and parks the enemy at (-99, -99) rather than destroying it.
		Assert.Equal(new Vector3(-99, -99), enemy.transform.position);
		int count = GameControllerScript.Instance.enemyCount;
		enemy.gameObject.SendMessage("GotBullet", 1000f);
		// Hitting the already dead enemy again leaves enemyCount as it was.
		Assert.Equal(count, GameControllerScript.Instance.enemyCount);
		// Every explosion is back at Constant.NULL with its scale reset to one.
		Assert.All(Object.FindObjectsOfType<ExplosionController>(), e => Assert.Equal((Constant.NULL, Vector3.one), (e.transform.position, e.transform.localScale)));
		Object.Instantiate(EffectController.Instance.dropItem, PlayerController.Instance.transform.position, Quaternion.identity);
		Game.Do("wait 0.1");
		// Picking up the drop item raises the bullet type from 3 to 4.
		Assert.Equal(4, PlayerController.Instance.pM.currentBullet);
	}

	[Fact]
	public void UpgradedLoadoutAndLivesCarryToTheNextLevel()
	{
		Game.New("Demo", 10);
		PlayerController.Instance.pM.currentBullet = 3;
		GameStatic.Instance.SaveCurrentGameStatics(2);
		Game.Do("click InGameUI OnNextLevelClick", "wait 0.1");
		// After saving with 2, level 11 opens as Demo Boss with bullet type 3 kept and the life
		// text at 2.
		Assert.Equal(("Demo Boss", 3, "2"), (SceneManager.GetActiveScene().name, PlayerController.Instance.pM.currentBullet, Life()));
	}

	[Fact]
	public void StarsScrollDownAndWrapToTheTop()
	{
		Game.New("Demo");
		Game.Do("wait 10");
		// After 10 seconds the two star layers are expected in these bands, BgStar1 back near the
		// top.
		Assert.InRange(Game.Find("BgStar1").transform.localPosition.y, 8.5f, 9.5f);
		Assert.InRange(Game.Find("BgStar2").transform.localPosition.y, -0.6f, -0.4f);
	}

	[Fact]
	public void BossLevelIsWonOnceTheBossAndItsEnemiesAreDead()
	{
		Game.New("Demo Boss", 11);
		var boss = BossController.Instance;
		Assert.Equal(15000, boss.eM.hp);
		Game.Do("wait 2.6");
		// After 2.6 seconds the boss stands at y 2.09, compared to three decimal places, and the
		// player has control.
		Assert.Equal(2.09f, boss.transform.position.y, 3);
		Assert.True(PlayerController.Instance.canControll);
		// 15000 takes all of the boss's hp and the extra 100 hits a dead boss; the kill sets
		// timeScale to 0, and 1.6 seconds later it is back at 1.
		boss.gameObject.SendMessage("GotBullet", 15000f);
		boss.gameObject.SendMessage("GotBullet", 100f);
		Assert.Equal(0, Time.timeScale);
		Game.Do("wait 1.6");
		// enemyCount is one fewer than the EnemyController objects on screen.
		Assert.Equal((1f, OnScreen().Length - 1), (Time.timeScale, GameBossController.Instance.enemyCount));
		for (int frame = 0; frame < 900 && Game.Find("Victory") == null; frame++)
		{
			// Every on-screen enemy is hit for 1000 each frame until Victory shows, for at most
			// 900 frames, 30 seconds.
			foreach (var enemy in OnScreen()) enemy.gameObject.SendMessage("GotBullet", 1000f);
			Engine.Frame();
		}
		Assert.NotNull(Game.Find("Victory"));
	}

	[Fact]
	public void BossVolleySpreadsEvenlyDownward()
	{
		Game.New("Demo Boss", 11);
		BossController.Instance.gameObject.SendMessage("FireHard", 4);
		var angles = Object.FindObjectsOfType<Bullet2Controller>()
			.Select(b => Math.Round(Math.Atan2(b.rd2D.velocity.y, b.rd2D.velocity.x) * 180 / Math.PI + 360) % 360);
		Assert.Equal(new double[] { 216, 252, 288, 324 }, angles);
	}

	[Fact]
	public void BossHpComesFromTheLevelAndTheBarFollowsIt()
	{
		Game.New("Demo Boss", 21);
		var boss = BossController.Instance;
		// Level 21 gives 25000 hp and the boss_b sprite, against 15000 at level 11.
		Assert.Equal((25000f, "boss_b"), (boss.eM.hp, boss._sprite.spriteName));
		boss.gameObject.SendMessage("GotBullet", 6250f);
		// 6250 is a quarter of 25000, so three quarters of the hp are left and the bar mask's x
		// lands at 0.75.
		Assert.Equal(0.75f, boss.bbc.Mask.localPosition.x, 3);
	}
}
