using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns the level's map entries one after another from this point, as BossController does in a
/// boss level.
/// </summary>
public class DemoSpawnerEnemyController : MonoBehaviour {

	private static DemoSpawnerEnemyController _instance;

	public static DemoSpawnerEnemyController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<DemoSpawnerEnemyController> ();
			}
			return _instance;
		}
	}
	public GameObject enemy;

	public void SpawnEnemy ()
	{
		GameControllerScript gc = GameControllerScript.Instance;
		if (gc.ListMapEnemyPosition.Count > gc.listMapEnemyPositionCurrentIndex) {
			StartCoroutine (IESpawnEnemy (gc.ListMapEnemyPosition [gc.listMapEnemyPositionCurrentIndex]));
		}
	}

	IEnumerator IESpawnEnemy (MapEnemyPosition mEP)
	{
		GameControllerScript gc = GameControllerScript.Instance;
		// 999 or more waits for the screen to be cleared: GameControllerScript spawns it then.
		if (mEP.movingDelayTime [0] < 999) {
			yield return new WaitForSeconds (mEP.movingDelayTime [0]);
			gc.listMapEnemyPositionCurrentIndex++;
			GameObject temp = ObjectPoolController.Instance.GetGameObjectFromObjectPoolByTag ("Enemy");
			if (temp != null) {
				temp.transform.position = transform.position;
			} else {
				temp = Instantiate (enemy, transform.position, new Quaternion ()) as GameObject;
			}
			temp.SendMessage ("SetupData", mEP.typeOfEnemy);
			temp.GetComponent<MovingObject> ().StartMoving (mEP);
			gc.enemyCurrent++;
			SpawnEnemy ();
		} else {
			gc.spawnEnemyPlz = true;
		}
	}
}
