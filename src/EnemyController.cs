/*
 * An enemy that fires bullets on a random timer, mixing straight-down shots and shots aimed at the
 * player, and loses hp when hit. When hp runs out or it crosses the "BoderOut" trigger, it
 * explodes, tells the scene's game controller, drops an item and returns to the object pool.
 * SetupData starts the firing chain and sets hp from the enemy type. Fire and FireSmart each
 * schedule the next shot and store it in fi, which Die stops. Start sets isBossScene, which picks
 * the controller told of the death.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

[System.Serializable]
public class EnemyController : MonoBehaviour {

	/// <summary>
	/// Holds the live hp that SetupData fills and GotBullet reduces.
	/// </summary>
	[SerializeField] public EnemyModel eM = new EnemyModel();
	public GameObject gL, gC, gR;
	public GameObject bullet2;
	public tk2dSprite sprite;
	public tk2dSpriteAnimator animator;
	/// <summary>
	/// Indexed by enemy type value minus one, so type value 1 reads hp[0].
	/// </summary>
	public int[] hp;
	private bool isBossScene;
	/// <summary>
	/// The firing coroutine that is waiting now; each shot replaces it with the next one, so
	/// stopping it ends the chain.
	/// </summary>
	private Coroutine fi;

	void Start () 
	{
		// Any scene name other than these two keeps the default false, so deaths go to
		// GameControllerScript.
		switch (SceneManager.GetActiveScene().name) {
			case "Demo Boss":
                isBossScene = true;
                break;
            case "Demo":
                isBossScene = false;
                break;
        }
	}

	private void GotBullet(float damage) {
		eM.hp -= damage;
		// Example: hp 2 and damage 1.5 leaves 0.5; a second hit brings it to -1 and Die runs.
		if (eM.hp <= 0) {
			Die ();
		}
	}

	private void Die ()
	{
		// The isDied flag makes a second Die call in the same life do nothing, so the enemy count
		// is reduced and the item dropped only once.
		if (GetComponent<MovingObject>().isDied) return;
		StopCoroutine(fi);
		GetComponent<MovingObject>().isDied = true;
		SoundController.Instance.PlayExplode_quai();
		this.gameObject.GetComponent<MovingObject>().StopMoving();
		EffectController.Instance.DoExplosion(this.gameObject.transform.position, AssemblyCSharp.Constant.TYPE_OF_EXPLOSION.MONSTER);
		if (!isBossScene) {
			GameControllerScript.Instance.ReduceEnemyCount();
		} else {
			GameBossController.Instance.ReduceEnemyCount();
		}
		EffectController.Instance.InstantiateDropItem (this.transform.position);
		// Parks the object at (-99, -99) before handing it back to the pool.
		this.gameObject.transform.position = new Vector3(-99f, -99f, 0f);
		ObjectPoolController.Instance.AddGameObjectToObjectPool(this.gameObject);              
	}

	private void GotPlayer() {
		Die();
	}

	IEnumerator Fire(float time) {

		yield return new WaitForSeconds (time);

		// A pooled bullet only has its velocity reset, while a new one gets the straight-down
		// velocity (0, -1).
		GameObject temp = ObjectPoolController.Instance.GetGameObjectFromBulletPoolByTag("Bullet2");
		if (temp != null) {
			temp.transform.position = this.gC.transform.position;
			temp.SendMessage("ResetVelocityNoPara");
		} else {
			temp = Instantiate (bullet2, this.gC.transform.position, new Quaternion()) as GameObject;
			temp.SendMessage("SetVelocity", new Vector2(0f, -1f));
		}
		temp.SendMessage("SetupDataBullet", AssemblyCSharp.Constant.TYPE_OF_ENEMY_BULLET.MONSTER);

		float t = Random.Range (4f, 10f);
        // The next shot comes after 4 to 10 s; a roll above 7 in [0, 11) picks an aimed shot,
        // otherwise another straight one.
        if (Random.Range(0f, 11f) > 7f) {
			fi = StartCoroutine (FireSmart (t));
		} else {
			fi = StartCoroutine (Fire (t));
		}
	}


	IEnumerator FireSmart(float time) {
	
		yield return new WaitForSeconds (time);

		// The offset from this enemy to the player's centerGun is scaled to unit length, so (3, 4)
		// becomes (0.6, 0.8).
		Vector2 Dir = new Vector2(PlayerController.Instance.centerGun.transform.position.x - this.gameObject.transform.position.x,
									PlayerController.Instance.centerGun.transform.position.y - this.gameObject.transform.position.y);
		Dir.Normalize ();
		GameObject temp = ObjectPoolController.Instance.GetGameObjectFromBulletPoolByTag("Bullet2");
		if (temp != null) {
			temp.transform.position = this.gC.transform.position;
		} else {
			temp = Instantiate (bullet2, this.gC.transform.position, new Quaternion()) as GameObject;
		}

		temp.SendMessage ("SetVelocity", Dir);
		temp.SendMessage ("SetupDataBullet", AssemblyCSharp.Constant.TYPE_OF_ENEMY_BULLET.MONSTER);

		// Aimed shots wait 2 to 10 s before the next shot, a shorter minimum than straight shots.
		float t = Random.Range (2f, 10f);
        if (Random.Range(0f, 11f) > 7f) {
            fi = StartCoroutine(FireSmart(t));
        } else {
            fi = StartCoroutine(Fire(t));
        }
	}

	/// <summary>
	/// Sets up an enemy taken from the pool; its first shot comes after 2 to 8 s.
	/// </summary>
	void SetupData(AssemblyCSharp.Constant.TYPE_OF_ENEMY type) {
		float t = Random.Range (2f, 8f);
		fi = StartCoroutine (Fire (t));
		GetComponent<MovingObject>().isDied = false;
		// The sprite name is the type name with "1" added, and the animation uses the bare type
		// name.
		string temp = type.ToString () + "1";
		sprite.SetSprite (temp);
		animator.Play (type.ToString ());
		eM.hp = hp [(int)type - 1];
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag.Equals ("Shield")) {
        } else if (other.tag.Equals("BoderOut")) {
            // Leaving through the border runs the same death path, with explosion, count and drop.
            Die();
        }
	}

}
