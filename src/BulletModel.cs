/*
 * Serializable bullet data whose damage defaults to 1.
 */
using UnityEngine;

[System.Serializable]
public class BulletModel  {

	public float		hp;
	[SerializeField]
	public float		damage;

	public BulletModel ()
	{
		damage = 1;
	}
}
