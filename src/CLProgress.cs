/*
 * Raises the stored unlock value under key plus "Unlocked" to level + 1, and never lowers it.
 */
using UnityEngine;

public class CLProgress : MonoBehaviour
{
	public void updateLevel (string key, int level)
	{
		if (level + 1 > PlayerPrefs.GetInt (key + "Unlocked"))
		{
			PlayerPrefs.SetInt (key + "Unlocked", level + 1);
		}
	}
}
