/*
 * Holds only the public flying flag and has no behaviour of its own.
 */
using UnityEngine;

public class Tranformation : MonoBehaviour
{
	public bool flying;
}
