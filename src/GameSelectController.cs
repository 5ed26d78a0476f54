using UnityEngine;
using UnityEngine.SceneManagement;
using AssemblyCSharp;

// The level select panel: an unlocked level becomes the current one and its scene loads.
public class GameSelectController : MonoBehaviour {

	void OnLevelClick (int level)
	{
		if (level <= GameStatic.Instance.maxLevelUnlocked) {
			SoundController.Instance.PlaySound_button ();
			GameStatic.Instance.currentLevel = level;
			SceneManager.LoadScene (Function.GetSceneOfLevel (level));
		}
	}
}
