using UnityEngine;

[System.Serializable]
public class EnemyModel {
	public float hp;
}
