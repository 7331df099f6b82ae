/*
 * A single static index shared by all code; it starts at 0.
 */
using UnityEngine;

public class gameplay : MonoBehaviour
{
	public static int count;
}
