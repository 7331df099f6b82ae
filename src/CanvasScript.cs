/*
 * Sets the static QuestManager.score back to zero and changes nothing else.
 */
using UnityEngine;

public class CanvasScript : MonoBehaviour
{
	public void TimeUpStartAgain ()
	{
		QuestManager.score = 0;
	}
}
