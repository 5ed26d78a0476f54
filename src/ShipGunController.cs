using UnityEngine;
using System.Collections;

/// <summary>
/// Fires player bullets (tag Bullet1) from centerGun, taking them back from the bullet pool first.
/// </summary>
public class ShipGunController : MonoBehaviour {

	public GameObject bullet;
	public GameObject centerGun;
	public float fireTime = 0.2f;
	private Coroutine fire;

	public void StartFire ()
	{
		StopFire ();
		fire = StartCoroutine (Fire ());
	}

	public void StopFire ()
	{
		if (fire != null) {
			StopCoroutine (fire);
		}
	}

	IEnumerator Fire ()
	{
		while (true) {
			GameObject temp = ObjectPoolController.Instance.GetGameObjectFromBulletPoolByTag ("Bullet1");
			if (temp != null) {
				temp.transform.position = centerGun.transform.position;
				temp.SendMessage ("ResetVelocity");
			} else {
				Instantiate (bullet, centerGun.transform.position, new Quaternion ());
			}
			yield return new WaitForSeconds (fireTime);
		}
	}
}
