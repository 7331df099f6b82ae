// Stand-ins for the third-party Unity assets that the level uses: the player's status and attack
// scripts, enemy and friend AI, the joysticks and touch controls, the vehicle camera and the minimap.
// Only the members that the level calls; the touch zones write their changes to the engine stand-in's log.
using UnityEngine;

public class StatusC : MonoBehaviour
{
	public int health = 100;
	public int maxHealth = 100;

	public void Revive ()
	{
		health = maxHealth;
	}
}

public class AttackTriggerC : MonoBehaviour
{
	public GameObject mainModel;

	public void Hit ()
	{
		mainModel.GetComponent<Animator> ().Play ("Hit");
	}

	public void Jump ()
	{
		mainModel.GetComponent<Animator> ().Play ("Jump");
	}
}

public class AIsetC : MonoBehaviour
{
	public bool freeze;
}

public class AIfriendC : MonoBehaviour
{
	public bool allowFollowing;
}

public class PlayerInputControllerC : MonoBehaviour
{
	public bool eats;
}

public class EasyJoystick : MonoBehaviour
{
	public Vector2 speed;
}

public class JoystickEvent : MonoBehaviour
{
}

public class TouchController : MonoBehaviour
{
	public TouchZone[] touchZones;
}

public class TouchZone : Object
{
	bool hidden;

	public void Hide (bool immediate)
	{
		if (!hidden)
		{
			hidden = true;
			Engine.Log (name + " hidden");
		}
	}

	public void Show (bool immediate)
	{
		if (hidden)
		{
			hidden = false;
			Engine.Log (name + " shown");
		}
	}
}

public class VehicleCamera : MonoBehaviour
{
	public Transform target;
}

public class MapCanvasController : MonoBehaviour
{
	public Transform playerTransform;
}
