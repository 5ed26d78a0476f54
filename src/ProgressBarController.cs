using UnityEngine;

// The level's own bar, shaped as the boss's health bar.
public class ProgressBarController : BossHealthBarController {

	private static ProgressBarController _instance;

	public static ProgressBarController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<ProgressBarController> ();
			}
			return _instance;
		}
	}
}
