using UnityEngine;
using System.Collections.Generic;

// Flies an enemy along its map path, then stays at its last position.
public class MovingObject : MonoBehaviour {

	public bool isDied;
	public float speed = 2f;
	private List<Vector3> points;

	public void StartMoving (MapEnemyPosition mEP)
	{
		points = new List<Vector3> (mEP.path);
		points.Add (mEP.LastPost);
	}

	public void StopMoving ()
	{
		points = null;
	}

	void Update ()
	{
		if (!isDied && points != null && points.Count > 0) {
			transform.position = Vector3.MoveTowards (transform.position, points [0], speed * Time.deltaTime);
			if (transform.position == points [0]) {
				points.RemoveAt (0);
			}
		}
	}
}
