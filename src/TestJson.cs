using UnityEngine;
using Newtonsoft.Json;
using AssemblyCSharp;
using System.Collections.Generic;

public class TestJson : MonoBehaviour {
	public List<MapEnemyPosition> test;

	// Use this for initialization
	void Start () {
		LoadMap ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reads the map text from Resources and parses it as a list of enemy positions; Count throws
	/// if the text deserializes to null.
	/// </summary>
	private void LoadMap(){
		string s = Function.LoadFileFromResource ("Maps/1");
		Debug.Log (s);

		test = JsonConvert.DeserializeObject<List<MapEnemyPosition>>(s);
		Debug.Log(test.Count);
	}
}
