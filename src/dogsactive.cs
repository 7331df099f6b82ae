/*
 * Three parallel arrays hold the player models, cameras and joysticks, and the static
 * gameplay.count picks one index. Awake activates that index in each array and deactivates the
 * rest, the getters return the entries at that index, and the enable and disable methods toggle
 * the active player's input controller. Cameras and joysticks must be at least as long as models,
 * and count must be a valid index.
 */
using UnityEngine;

public class dogsactive : MonoBehaviour
{
	public GameObject[] models;
	public GameObject germanshepherds;
	public GameObject spider;
	public GameObject[] cameras;
	public GameObject[] joysticks;

	void Awake ()
	{
		for (int a = 0; a < models.Length; a++)
		{
			models [a].SetActive (a == gameplay.count);
			cameras [a].SetActive (a == gameplay.count);
			joysticks [a].SetActive (a == gameplay.count);
		}
	}
	public GameObject getActivePlayer ()
	{
		return models [gameplay.count];
	}
	public GameObject getActiveCamera ()
	{
		return cameras [gameplay.count];
	}
	public GameObject getActiveJoystick ()
	{
		return joysticks [gameplay.count];
	}
	public void disableComponents ()
	{
		getActivePlayer ().GetComponent<PlayerInputControllerC> ().enabled = false;
	}
	public void enableComponents ()
	{
		getActivePlayer ().GetComponent<PlayerInputControllerC> ().enabled = true;
	}
}
