/*
 * Shows a rewarded video. Only a Finished result calls startNext on the QuestManager of the same
 * object and then requests CrazyLevelScene; a Skipped or Failed result does nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class watchvideo : MonoBehaviour
{
	public void watchVideo ()
	{
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		Advertisement.Show ("rewardedVideo", options);
	}
	void HandleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			GetComponent<QuestManager> ().startNext ();
			Application.LoadLevel ("CrazyLevelScene");
		}
	}
}
