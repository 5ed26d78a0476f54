using UnityEngine;

// Sways the boss from side to side between -limit and limit.
public class MovingBoss : MonoBehaviour {

	public float speed = 1f;
	public float limit = 1.5f;
	private bool isMoving;

	void DoMove ()
	{
		isMoving = true;
	}

	public void StopMoving ()
	{
		isMoving = false;
	}

	void Update ()
	{
		if (isMoving) {
			transform.position += new Vector3 (speed * Time.deltaTime, 0f, 0f);
			if (Mathf.Abs (transform.position.x) > limit && transform.position.x * speed > 0) {
				speed = -speed;
			}
		}
	}
}
