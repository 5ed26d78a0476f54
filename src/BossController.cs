/*
 * Runs a level boss. Start picks the sprite and HP from the current level, starts a repeating
 * fan-shaped fire at random intervals, and starts an entry tween that hands off to movement and
 * tells GameBossController to start the game. Enemies spawn one after another from
 * GameBossController's position list, advancing its shared index. Bullets report hits through
 * GotBullet, which updates the health bar. At zero HP, Die freezes scaled time, shows explosions
 * on unscaled timers, and after 1.5 real seconds restores time, reports the death and returns the
 * boss to the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using AssemblyCSharp;
using DG.Tweening;

public class BossController : MonoBehaviour {

	public Transform		spawnerPos;
	public GameObject 		enemy;
	/// <summary>
	/// Start overwrites hp with the level's boss HP.
	/// </summary>
	public EnemyModel		eM = new EnemyModel();
	public GameObject		Bullet;
	
	//singleton
	static BossController _instance;
	/// <summary>
	/// The first lookup finds a BossController in the scene and caches it for later calls.
	/// </summary>
	public static BossController Instance
	{
		get
		{
			if(_instance == null){
				_instance = FindObjectOfType<BossController>();
			}
			return _instance;
		}
	}

	public BossHealthBarController bbc;
	public Animator animator;

	public GameObject[] exploEf;
	private float maxHp;
	private bool isDied = false;
	public tk2dSprite 		_sprite;
	public tk2dSpriteAnimator		_animator;
	public float			bulletSpeed;

	void Start()
	{
		SetupBossSprite();
		// maxHp keeps the starting value so GotBullet can compute the remaining fraction.
		maxHp = eM.hp = ReturnBossHP();
		// The first volley comes 2 to 8 seconds after start; Fire schedules every later one.
		float t = UnityEngine.Random.Range (2f, 8f);
		StartCoroutine(Fire(t));

		StartCoroutine("DoBossComing");
	}

	/// <summary>
	/// The wait matches the 2.5 s tween, and the position is then set to the exact endpoint before
	/// movement begins and GameStart is called.
	/// </summary>
	private IEnumerator DoBossComing()
	{
		transform.DOMoveY(2.09f, 2.5f);
		yield return new WaitForSeconds(2.5f);
		gameObject.transform.position = new Vector3 (0, 2.09f, -2f);
		gameObject.SendMessage("DoMove");
		
		GameBossController.Instance.GameStart();
	}

	private void SetupBossSprite()
	{
		// Levels 11, 21, 31, 41, 51 and 61 map to bosses a to f; any other level gets boss f.
		switch (GameStatic.Instance.currentLevel) {
		case 11:
			_sprite.SetSprite("boss_a");
			_animator.Play("boss_a");
			break;
		case 21:
			_sprite.SetSprite("boss_b");
			_animator.Play("boss_b");
			break;
		case 31:
			_sprite.SetSprite("boss_c");
			_animator.Play("boss_c");
			break;
		case 41:
			_sprite.SetSprite("boss_d");
			_animator.Play("boss_d");
			break;
		case 51:
			_sprite.SetSprite("boss_e");
			_animator.Play("boss_e");
			break;
		case 61:
			_sprite.SetSprite("boss_f");
			_animator.Play("boss_f");
			break;
			
		default:
			_sprite.SetSprite("boss_f");
			_animator.Play("boss_f");
			break;
		}
	}

	private float ReturnBossHP()
	{
		// HP rises by 10000 per boss step, from 15000 at level 11 to 65000; other levels get
		// 65000.
		switch (GameStatic.Instance.currentLevel) {
		case 11:
			return 15000;
		case 21:
			return 25000;
		case 31:
			return 35000;
		case 41:
			return 45000;
		case 51:
			return 55000;
		case 61:
			return 65000;
			
		default:
			return 65000;
		}
	}
	

	public void SpawnEnemy()
	{ 
		// A spawn chain starts only while the shared index is still inside the position list.
		if(GameBossController.Instance.ListMapEnemyPosition.Count > GameBossController.Instance.listMapEnemyPositionCurrentIndex)
		{		
			StartCoroutine( IESpawnEnemy( GameBossController.Instance.ListMapEnemyPosition[GameBossController.Instance.listMapEnemyPositionCurrentIndex] ) );
		}
	}//end spawn enemy
	
	/// <summary>
	/// A movingDelayTime[0] of 999 or more ends the chain and raises spawnEnemyPlz. Otherwise the
	/// coroutine waits that delay, spawns one enemy and starts itself again for the next entry.
	/// </summary>
	IEnumerator IESpawnEnemy(MapEnemyPosition mEP)
	{
		if(!isDied){
			if(mEP.movingDelayTime[0] < 999){
				yield return new WaitForSeconds(mEP.movingDelayTime[0]);

				// isDied is checked again after the wait, so no enemy appears once the boss has
				// died.
				if(!isDied){
					// The index advances before spawning, so the chained call below reads the next
					// entry.
					GameBossController.Instance.listMapEnemyPositionCurrentIndex++;							
					GameObject temp = ObjectPoolController.Instance.GetGameObjectFromObjectPoolByTag("Enemy");
					if(temp != null){
						temp.transform.position = spawnerPos.position;
					}else{
						temp = Instantiate(enemy, spawnerPos.position, new Quaternion())as GameObject;				
					}	

					//moving object data and moving pattent initial
					temp.SendMessage("SetupData",mEP.typeOfEnemy);
					temp.GetComponent<MovingObject>().StartMoving(mEP);					
								
					GameBossController.Instance.enemyCount++;

					if(GameBossController.Instance.ListMapEnemyPosition.Count > GameBossController.Instance.listMapEnemyPositionCurrentIndex){				
						StartCoroutine( IESpawnEnemy( GameBossController.Instance.ListMapEnemyPosition[GameBossController.Instance.listMapEnemyPositionCurrentIndex] ) );
					}
				}
			}else
			{
				GameBossController.Instance.spawnEnemyPlz = true;
				yield return null;
			}
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so each volley has 4 to 7 bullets. The next
	/// volley follows 4 to 10 seconds later.
	/// </summary>
	IEnumerator Fire(float time)
	{
		yield return new WaitForSeconds(time);
		int no = UnityEngine.Random.Range(4, 8);
		FireHard(no);

		float t = UnityEngine.Random.Range(4f, 10f);
		StartCoroutine(Fire(t));
	}
	
	void GotBullet(float damage)
	{
		eM.hp-= damage;	
		// The isDied guard keeps Die from running again on later hits.
		if(eM.hp <= 0 && !isDied)
		{
			 Die();
		}


		bbc.UpdateProgressBar(eM.hp/maxHp);
	}

	/// <summary>
	/// DelayedCall's last argument ignores time scale, so these callbacks still run while
	/// Time.timeScale is 0.
	/// </summary>
	void Die()
	{
		isDied = true;
		animator.SetBool("bossDie", true);
		Time.timeScale = 0;

		DOVirtual.DelayedCall(0f, () => {
			for (int i = 0; i < exploEf.Length; i++) {				
				// Each explosion effect turns on at its own random moment within the first 0.7 s.
				float t = UnityEngine.Random.Range(0, 0.7f);
				ShowMiniExplosion(t, i);
			}	
		}, true);

		DOVirtual.DelayedCall(1.5f, () =>  {
			Time.timeScale = 1;
			SoundController.Instance.PlayExplode_quai();
			GameBossController.Instance.ReduceEnemyCount();
			EffectController.Instance.InstantiateDropItem (this.transform.position);
			EffectController.Instance.DoExplosion (this.gameObject.transform.position, Constant.TYPE_OF_EXPLOSION.BOSS);					
			
			GetComponent<MovingBoss>().StopMoving();						
			// The boss is parked off-screen before it goes back to the pool.
			gameObject.transform.position = new Vector3(-99f, -99f, 0f);						
			ObjectPoolController.Instance.AddGameObjectToObjectPool(gameObject);			
			
			GameBossController.Instance.SetBossDied();

		}, true);
		
	}

	void ShowMiniExplosion(float time, int i)
	{
		DOVirtual.DelayedCall(time, () =>  {
			exploEf[i].SetActive(true);		
		}, true);
	}

	/// <summary>
	/// Bullets spread evenly over the lower half circle at angles π + i·π/(n+1), leaving out both
	/// horizontal ends. For n = 3, delta is π/4 and the angles are 5π/4, 3π/2 and 7π/4: down-left,
	/// straight down and down-right.
	/// </summary>
	void FireHard(int numberOfBullet)
	{
		float delta = Mathf.PI / (numberOfBullet + 1);
		
		for(int i = 1; i <= numberOfBullet; i++ )
		{
			float angle = Mathf.PI + i * delta;
            Vector2 bulletVelocity = new Vector2(bulletSpeed * Mathf.Cos(angle), bulletSpeed * Mathf.Sin(angle));
            // A pooled bullet is reused when one is available; otherwise a new one is created.
            GameObject temp = ObjectPoolController.Instance.GetGameObjectFromBulletPoolByTag("Bullet2");
			if(temp != null){
				temp.transform.position = spawnerPos.transform.position;
			}else{
				temp = Instantiate(Bullet, spawnerPos.transform.position, new Quaternion())as GameObject;				
			}	
	
			temp.SendMessage("SetVelocity", bulletVelocity);
			
			temp.SendMessage("SetupDataBullet", Constant.TYPE_OF_ENEMY_BULLET.BOSS);		
		}
	}
}
