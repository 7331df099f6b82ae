/*
 * Holds only the public goToArea flag and has no behaviour of its own.
 */
using UnityEngine;

public class QuestProgress : MonoBehaviour
{
	public bool goToArea;
}
