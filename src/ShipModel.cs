using UnityEngine;

[System.Serializable]
public class ShipModel {
	// Counted from 1.
	public int currentBullet = 1;
}
