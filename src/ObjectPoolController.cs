using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Objects wait here parked off screen, still active, until taken again by tag.
/// </summary>
public class ObjectPoolController : MonoBehaviour {

	private static ObjectPoolController _instance;

	public static ObjectPoolController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<ObjectPoolController> ();
			}
			return _instance;
		}
	}
	private List<GameObject> objectPool = new List<GameObject> ();
	private List<GameObject> bulletPool = new List<GameObject> ();

	public GameObject GetGameObjectFromObjectPoolByTag (string tag)
	{
		return Take (objectPool, tag);
	}

	public void AddGameObjectToObjectPool (GameObject go)
	{
		objectPool.Add (go);
	}

	public GameObject GetGameObjectFromBulletPoolByTag (string tag)
	{
		return Take (bulletPool, tag);
	}

	public void AddGameObjectToBulletPool (GameObject go)
	{
		bulletPool.Add (go);
	}

	// Null when none of that tag waits.
	GameObject Take (List<GameObject> pool, string tag)
	{
		GameObject go = pool.Find (g => g.tag == tag);
		pool.Remove (go);
		return go;
	}
}
