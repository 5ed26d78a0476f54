using UnityEngine;
using Newtonsoft.Json;
using AssemblyCSharp;

// Holds the config read from Resources/Config.
public class PamsCscController : MonoBehaviour {

	private static PamsCscController _instance;

	public static PamsCscController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<PamsCscController> ();
			}
			return _instance;
		}
	}
	public Config dataConfig;

	void Awake ()
	{
		dataConfig = JsonConvert.DeserializeObject<Config> (Function.LoadFileFromResource ("Config"));
	}
}
