using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The enemy bullet: flies speed times the given direction, and goes back to the bullet pool at a
/// BoderDeathBullet border or at the player.
/// </summary>
[RequireComponent(typeof (Rigidbody2D))]
public class Bullet2Controller : MonoBehaviour {

	public float speed = 3f;
	public Rigidbody2D rd2D;
	public tk2dSprite sprite;

	void SetVelocity (Vector2 velocity)
	{
		rd2D.velocity = velocity * speed;
	}

	void ResetVelocityNoPara ()
	{
		SetVelocity (new Vector2 (0f, -1f));
	}

	void SetupDataBullet (Constant.TYPE_OF_ENEMY_BULLET type)
	{
		sprite.SetSprite ("bullet_" + type.ToString ().ToLower ());
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag.Equals ("BoderDeathBullet") || other.tag.Equals ("Player")) {
			transform.position = Constant.NULL2;
			rd2D.velocity = Vector2.zero;
			ObjectPoolController.Instance.AddGameObjectToBulletPool (gameObject);
		}
	}
}
