using UnityEngine;
using AssemblyCSharp;

public class EffectController : MonoBehaviour {

	private static EffectController _instance;

	public static EffectController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<EffectController> ();
			}
			return _instance;
		}
	}
	public GameObject explosion;
	public GameObject dropItem;
	public int dropChance = 20;// percent

	public GameObject DoExplosion (Vector3 pos, Constant.TYPE_OF_EXPLOSION type)
	{
		GameObject temp = ObjectPoolController.Instance.GetGameObjectFromObjectPoolByTag ("Explosion");
		if (temp != null) {
			temp.transform.position = pos;
		} else {
			temp = Instantiate (explosion, pos, new Quaternion ()) as GameObject;
		}
		temp.SendMessage ("SetupExplosion", type);
		return temp;
	}

	// The explosion puts its scale back to 1 when it goes back to the pool.
	public void DoExplosionTiny (Vector3 pos, Constant.TYPE_OF_EXPLOSION type)
	{
		DoExplosion (pos, type).transform.localScale = new Vector3 (0.5f, 0.5f, 1f);
	}

	public void InstantiateDropItem (Vector3 pos)
	{
		if (Random.Range (0, 100) < dropChance) {
			GameObject item = Instantiate (dropItem, pos, new Quaternion ()) as GameObject;
			item.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, -2f);
		}
	}
}
