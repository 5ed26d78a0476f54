/*
 * Pressing M collects the EnemyBuildMapClass components under this object, orders them by their
 * index field, turns each into a MapEnemyPosition and logs the list as JSON. Instance returns the
 * cached object or, if there is none, the first one found in the scene.
 */
using AssemblyCSharp;
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

public class BuilMapScript : MonoBehaviour {
    private static BuilMapScript _instance;
    public int INDEX;
    public static BuilMapScript Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<BuilMapScript>();
            }
            return _instance;
        }
    }
    private void Update() {
        if (Input.GetKeyDown(KeyCode.M)) {
            SetupData();
        }
    }
    void SetupData() {
        var listData = gameObject.GetComponentsInChildren<EnemyBuildMapClass>();
        List<EnemyBuildMapClass> myData = new List<EnemyBuildMapClass>();
        // Only indices from 0 to Length-1 are kept: three children indexed 2, 0 and 5 give 0 then
        // 2. Duplicate indices stay in hierarchy order.
        for (int i = 0; i < listData.Length; i++) {
            foreach (var item in listData) {
                if (item.index == i) {
                    myData.Add(item);
                }
            }
        }
        var listEnemy = new List<MapEnemyPosition>();
        for (int i = 0; i < myData.Count; i++) {
            MapEnemyPosition model = new MapEnemyPosition(myData[i].type, myData[i].LastPost, myData[i].delayTime, myData[i].path);
            listEnemy.Add(model);

        }
        var strJson = JsonConvert.SerializeObject(listEnemy);
        Debug.Log(strJson);
    }
}
