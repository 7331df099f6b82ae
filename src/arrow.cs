/*
 * Each frame, turns only around the vertical axis toward the target, using yaw = atan2(dx, dz) in
 * degrees, so a target straight along +x gives 90. With no target set, nothing changes.
 */
using UnityEngine;

public class arrow : MonoBehaviour
{
	private Transform target;

	public void setTarget (Transform target)
	{
		this.target = target;
	}
	void Update ()
	{
		if (target)
		{
			Vector3 direction = target.position - transform.position;
			transform.eulerAngles = new Vector3 (transform.eulerAngles.x, Mathf.Atan2 (direction.x, direction.z) * Mathf.Rad2Deg, transform.eulerAngles.z);
		}
	}
}
