/*
 * Shows the boss's health by sliding a mask along local x.
 */
using UnityEngine;

public class BossHealthBarController : MonoBehaviour {

	public TextMesh 	txtPercent;

	public float 	zeroPercentPos;
	public float 	fullPercentPos;

	public Transform Mask;
	

	public void UpdateProgressBar(float percent)
	{
		// Example: with fullPercentPos 2 and percent 0.25, x becomes 1.5.
		Mask.localPosition = new Vector3(fullPercentPos - fullPercentPos * percent, Mask.localPosition.y, Mask.localPosition.z);	
	}

	public void ReSetValue()
	{
		Mask.localPosition = new Vector3(zeroPercentPos, Mask.localPosition.y, Mask.localPosition.z);
	}


}
