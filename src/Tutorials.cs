/*
 * Shows the tutorial box and stores 0 under Tutorial. Three seconds later it hides the box and
 * passes the saved Quest pref to setQuestID on the QuestManager, which must sit on the same
 * object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorials : MonoBehaviour
{
	public Image tutorialBox;

	public void tutorialOk ()
	{
		tutorialBox.gameObject.SetActive (true);
		PlayerPrefs.SetInt ("Tutorial", 0);
		StartCoroutine (hideTutorial ());
	}
	IEnumerator hideTutorial ()
	{
		yield return new WaitForSeconds (3);
		tutorialBox.gameObject.SetActive (false);
		GetComponent<QuestManager> ().setQuestID (PlayerPrefs.GetInt ("Quest"));
	}
}
