/*
 * Keeps eleven quests as three parallel tables indexed by quest id: a statement, target names and
 * matching amounts. setQuest selects the id, and the getters read that entry. For example, id 4
 * gives the targets Bone and Wolf with the amounts 2 and 2.
 */
using UnityEngine;

public class Quests : MonoBehaviour
{
	private string[] statements = {
		"Hunt down 4 wolves.",
		"Chase 4 bears out of the village.",
		"Clear the farm of 3 wolves and 2 bears.",
		"Hunt 6 wolves in the forest.",
		"Eat 2 bones, then beat 2 wolves.",
		"Fight 3 wolves and 3 bears.",
		"Drive 6 bears out of the hills.",
		"Beat 4 wolves and 2 bears at the lake.",
		"Beat 6 wolves before the timer runs out.",
		"Beat 6 bears before the timer runs out.",
		"Free mission: beat 4 wolves."
	};
	private string[][] targets = {
		new string[] { "Wolf" },
		new string[] { "Bear" },
		new string[] { "Wolf", "Bear" },
		new string[] { "Wolf" },
		new string[] { "Bone", "Wolf" },
		new string[] { "Wolf", "Bear" },
		new string[] { "Bear" },
		new string[] { "Wolf", "Bear" },
		new string[] { "Wolf" },
		new string[] { "Bear" },
		new string[] { "Wolf" }
	};
	private int[][] amounts = {
		new int[] { 4 },
		new int[] { 4 },
		new int[] { 3, 2 },
		new int[] { 6 },
		new int[] { 2, 2 },
		new int[] { 3, 3 },
		new int[] { 6 },
		new int[] { 4, 2 },
		new int[] { 6 },
		new int[] { 6 },
		new int[] { 4 }
	};
	private int quest;

	/// <summary>
	/// An out-of-range id returns false and keeps the previously selected quest, which starts at 0.
	/// </summary>
	public bool setQuest (int id)
	{
		if (id < 0 || id >= statements.Length)
		{
			return false;
		}
		quest = id;
		return true;
	}
	public string getStatement ()
	{
		return statements [quest];
	}
	/// <summary>
	/// The target array is shared rather than copied, so a caller that changes it alters the table.
	/// </summary>
	public string[] getQuestTarget ()
	{
		return targets [quest];
	}
	/// <summary>
	/// The amounts are cloned so a caller can count them down without altering the table.
	/// </summary>
	public int[] getQuestTargetAmount ()
	{
		return (int[])amounts [quest].Clone ();
	}
}
