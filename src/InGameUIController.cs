using UnityEngine;
using UnityEngine.SceneManagement;
using AssemblyCSharp;

public class InGameUIController : MonoBehaviour {

	private static InGameUIController _instance;

	public static InGameUIController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<InGameUIController> ();
			}
			return _instance;
		}
	}
	public GameObject panelVictory;
	public GameObject panelGameOver;

	public void GameVictory ()
	{
		panelVictory.SetActive (true);
	}

	public void GameOver ()
	{
		panelGameOver.SetActive (true);
	}

	void OnNextLevelClick ()
	{
		GameStatic.Instance.IncreaseCurrentLevel ();
		GameStatic.Instance.SaveData ();
		SceneManager.LoadScene (Function.GetSceneOfLevel (GameStatic.Instance.currentLevel));
	}

	void OnRebornClick ()
	{
		panelGameOver.SetActive (false);
		if (SceneManager.GetActiveScene ().name == "Demo Boss") {
			GameBossController.Instance.Reborn ();
		} else {
			GameControllerScript.Instance.Reborn ();
		}
	}

	void OnHomeClick ()
	{
		GameStatic.Instance.showFullAds = GameStatic.Instance.CanShowAdsFull ();
		GameStatic.Instance.typeScene_Popup = Constant.TYPE_OF_SCENE_POPUP.Home;
		SceneManager.LoadScene ("Home");
	}
}
