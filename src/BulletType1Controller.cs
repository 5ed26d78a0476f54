/*
 * Player bullet that flies along its up axis. Its sprite and damage come from the player's current
 * bullet level. On hitting an Enemy or Boss it shows a small explosion, sends GotBullet with its
 * damage, then parks itself and returns to the bullet pool; the border trigger returns it without
 * damage.
 */
using UnityEngine;
using AssemblyCSharp;

[RequireComponent(typeof (Rigidbody2D))]

public class BulletType1Controller : MonoBehaviour {	
	
	[SerializeField]
	public float 		speed=7;
	
	public Rigidbody2D 	rd2D;
	public float damage = 7;
	public float topLimit = 9f;

	public int[] BulletDamage;
	public tk2dSprite sprite;

	void Start () 
	{			
		SetBullet();
		rd2D.velocity = gameObject.transform.up * speed;		
	}

	void SetBullet()
	{
		if(PlayerController.Instance != null)
		{
			sprite.SetSprite(PlayerController.Instance.pM.currentBullet.ToString());
			// currentBullet counts from 1, so level 1 reads BulletDamage[0]; the sprite name is
			// the level number as text.
			damage = BulletDamage[PlayerController.Instance.pM.currentBullet-1];
		}else {
			// Without a player, sprite "7" is used and damage keeps its field value.
			sprite.SetSprite("7");
		}
	}
	/// <summary>
	/// Repeats Start's setup so a reused bullet picks up the current level and velocity.
	/// </summary>
	void ResetVelocity()
	{
		SetBullet();
		rd2D.velocity = gameObject.transform.up * speed;	
	}

	void OnTriggerEnter2D (Collider2D other) 
	{				
		if(other.tag.Equals("Enemy") || other.tag.Equals("Boss"))
		{
			if(other.tag.Equals("Enemy"))
			{
				EffectController.Instance.DoExplosionTiny(gameObject.transform.position, Constant.TYPE_OF_EXPLOSION.MONSTER);
			}else
			{
				EffectController.Instance.DoExplosionTiny(gameObject.transform.position, Constant.TYPE_OF_EXPLOSION.BOSS);
			}
			other.gameObject.SendMessage( "GotBullet", damage);				
			// The bullet is moved to Constant.NULL2 and stopped before it is pooled.
			transform.position = AssemblyCSharp.Constant.NULL2;							
			rd2D.velocity = Vector2.zero;
			ObjectPoolController.Instance.AddGameObjectToBulletPool(gameObject);				
		}else if(other.tag.Equals("BoderDeathBullet"))
		{
			transform.position = AssemblyCSharp.Constant.NULL2;							
			rd2D.velocity = Vector2.zero;
			ObjectPoolController.Instance.AddGameObjectToBulletPool(gameObject);	
		}
	}

	void DestroyBullet()
	{
		transform.position = AssemblyCSharp.Constant.NULL2;							
		rd2D.velocity = Vector2.zero;
		ObjectPoolController.Instance.AddGameObjectToBulletPool(gameObject);
	}
}
