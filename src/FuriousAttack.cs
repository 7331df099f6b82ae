/*
 * Switches on every target mark object in the assigned array.
 */
using UnityEngine;

public class FuriousAttack : MonoBehaviour
{
	public GameObject[] targetMarks;

	public void showTargets ()
	{
		for (int a = 0; a < targetMarks.Length; a++)
		{
			targetMarks [a].SetActive (true);
		}
	}
}
