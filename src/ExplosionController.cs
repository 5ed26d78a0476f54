/*
 * A pooled explosion effect. SetupExplosion picks the first sprite and the animation for monster,
 * ship or boss. Update sends the object back to the pool once that animation stops.
 */
using UnityEngine;

public class ExplosionController : MonoBehaviour {

	public tk2dSprite sprite;
	public tk2dSpriteAnimator animator;

	void Update () {
		// The position check means the object is pooled only once; after it is parked at
		// Constant.NULL, later frames skip it until it is moved again.
		if (!animator.Playing && this.gameObject.transform.position != AssemblyCSharp.Constant.NULL) {
			this.gameObject.transform.position = AssemblyCSharp.Constant.NULL;
			// Resets the scale so the next use starts at normal size.
			this.gameObject.transform.localScale = Vector3.one;
			ObjectPoolController.Instance.AddGameObjectToObjectPool(this.gameObject);
		}
	}

	void SetupExplosion( AssemblyCSharp.Constant.TYPE_OF_EXPLOSION type) {
		switch (type) {
		case AssemblyCSharp.Constant.TYPE_OF_EXPLOSION.MONSTER:
			sprite.SetSprite("fx_mon_1");
			animator.Play ("Monster_Explosion");
			break;
		case AssemblyCSharp.Constant.TYPE_OF_EXPLOSION.SHIP:
			sprite.SetSprite("fx_space_1");
			animator.Play ("Ship_Explosion");
			break;
		case AssemblyCSharp.Constant.TYPE_OF_EXPLOSION.BOSS:
			sprite.SetSprite("fx_boss_die_1");
			animator.Play ("Boss_Explosion");
			break;
		}
	}
}
