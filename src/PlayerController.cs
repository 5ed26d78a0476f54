using UnityEngine;
using UnityEngine.SceneManagement;
using AssemblyCSharp;
using DG.Tweening;

public class PlayerController : ShipGunController {

	private static PlayerController _instance;

	public static PlayerController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<PlayerController> ();
			}
			return _instance;
		}
	}
	public PlayerModel pM = new PlayerModel ();
	public Constant.TYPE_OF_ITEM currentItem;
	public bool canControll;
	public bool isImmortal;
	public float speed = 5f;
	public float limitX = 3.2f;
	public int maxBullet = 7;
	private Vector3 startPos;

	void Start ()
	{
		pM.currentBullet = (int)GameStatic.Instance.currentBullet;
		currentItem = GameStatic.Instance.currentItem;
		startPos = transform.position;
	}

	void Update ()
	{
		if (canControll) {
			float move = (Input.GetKey (KeyCode.RightArrow) ? 1 : 0) - (Input.GetKey (KeyCode.LeftArrow) ? 1 : 0);
			float x = Mathf.Clamp (transform.position.x + move * speed * Time.deltaTime, -limitX, limitX);
			transform.position = new Vector3 (x, transform.position.y, transform.position.z);
		}
	}

	// Back at the start, firing, and immortal for 2 s.
	public void ReSetLife ()
	{
		transform.position = startPos;
		isImmortal = true;
		StartFire ();
		DOVirtual.DelayedCall (2f, () => {
			isImmortal = false;
		}, false);
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag.Equals ("Item")) {
			pM.currentBullet = Mathf.Min (pM.currentBullet + 1, maxBullet);
			Destroy (other.gameObject);
		} else if (other.tag.Equals ("Enemy") || other.tag.Equals ("Bullet2")) {
			if (other.tag.Equals ("Enemy")) {
				other.gameObject.SendMessage ("GotPlayer");
			}
			if (!isImmortal) {
				Die ();
			}
		}
	}

	void Die ()
	{
		EffectController.Instance.DoExplosion (transform.position, Constant.TYPE_OF_EXPLOSION.SHIP);
		if (SceneManager.GetActiveScene ().name == "Demo Boss") {
			GameBossController.Instance.Die ();
		} else {
			GameControllerScript.Instance.Die ();
		}
	}
}
