using UnityEngine;

// The ships on the home screen fire until HomeController stops them.
public class HomeShipController : ShipGunController {

	void Start ()
	{
		StartFire ();
	}

	void SetCanFire (bool canFire)
	{
		if (canFire) {
			StartFire ();
		} else {
			StopFire ();
		}
	}
}
