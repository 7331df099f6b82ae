/*
 * Activates this object and plays the animation "Cutscene" plus the quest number, then deactivates
 * it after time seconds through Invoke.
 */
using UnityEngine;

public class CutsceneManager : MonoBehaviour
{
	public void StartCutscene (int quest, float time)
	{
		gameObject.SetActive (true);
		GetComponent<Animation> ().Play ("Cutscene" + quest);
		Invoke ("EndCutscene", time);
	}
	void EndCutscene ()
	{
		gameObject.SetActive (false);
	}
}
