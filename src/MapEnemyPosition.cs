using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One enemy of a map: movingDelayTime[0] is the wait before it spawns, 999 or more holds it until
/// the screen is cleared. It flies along path, then to LastPost.
/// </summary>
public class MapEnemyPosition {
	public Constant.TYPE_OF_ENEMY typeOfEnemy;
	public Vector3 LastPost;
	public float[] movingDelayTime;
	public Vector3[] path;

	public MapEnemyPosition (Constant.TYPE_OF_ENEMY typeOfEnemy, Vector3 LastPost, float[] movingDelayTime, Vector3[] path)
	{
		this.typeOfEnemy = typeOfEnemy;
		this.LastPost = LastPost;
		this.movingDelayTime = movingDelayTime;
		this.path = path;
	}
}
