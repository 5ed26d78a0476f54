using UnityEngine;
using AssemblyCSharp;

public class EnemyBuildMapClass : MonoBehaviour {
	public int index;
	public Constant.TYPE_OF_ENEMY type;
	public Vector3 LastPost;
	public float[] delayTime;
	public Vector3[] path;
}
