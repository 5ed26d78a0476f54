/*
 * Scrolls two background star objects down at speed units per second each frame, forming an
 * endless vertical loop.
 */
using UnityEngine;



public class BackGroundStarScroll : MonoBehaviour {
	public GameObject BgStar1,BgStar2;
	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		CheckPos (BgStar1);
		CheckPos (BgStar2);
	}

	void CheckPos(GameObject go){
		// Below world y -9.5 the object jumps to local y 9.5, then still takes this frame's
		// downward step.
		if (go.transform.position.y < -9.5f) {			
			go.transform.localPosition = new Vector3 (0, 9.5f, 1);
			go.transform.localPosition -= new Vector3 (0, speed * Time.deltaTime, 0);
		} else {
			go.transform.localPosition -= new Vector3 (0, speed * Time.deltaTime, 0);
		}
	}
}
