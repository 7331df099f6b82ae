/*
 * Deactivates every assigned collectable; a null entry or an unset array throws.
 */
using UnityEngine;

public class CollectionQuest : MonoBehaviour
{
	public GameObject[] collectables;

	public void removeOnTimeUp ()
	{
		for (int a = 0; a < collectables.Length; a++)
		{
			collectables [a].SetActive (false);
		}
	}
}
