/*
 * Moves the player over the ground toward a marker object named point, playing a walk or idle clip
 * to match. The marker's local offset comes from the keyboard axes or, when android is set, from
 * the joystick handlers, which also decide whether the player is moving. Main finds the pointer
 * objects and Start finds the skin child, and Update needs all of them.
 */
using Boo.Lang.Runtime;using UnityEngine;using UnityScript.Lang;[global::System.Serializable]
public class Control : MonoBehaviour
{
	public float speed;

	private GameObject MovePointer;

	private GameObject point;

	private GameObject skin;

	private bool moved;

	public bool android;

	public global::UnityEngine.Animation anim;

	public Control()
	{
	}

	public void Start()
	{
		// Only direct children are visited. If several are named skin, the last one wins.
		global::System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(base.transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			Transform transform = (Transform)current;
			if (transform.name == "skin")
			{
				skin = transform.gameObject;
				UnityRuntimeServices.Update(enumerator, transform);
			}
		}
		// A skin child is required, since skin stays null without one.
		anim = skin.GetComponent<global::UnityEngine.Animation>();
		global::System.Collections.IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(anim);
		while (enumerator2.MoveNext())
		{
			object current2 = enumerator2.Current;
			if (!(current2 is AnimationState))
			{
				current2 = RuntimeServices.Coerce(current2, typeof(AnimationState));
			}
			AnimationState animationState = (AnimationState)current2;
			// Every clip on the skin plays at twice normal speed.
			animationState.speed = 2f;
			UnityRuntimeServices.Update(enumerator2, animationState);
		}
	}

	public void Update()
	{
		// MovePointer takes the player's position from before this frame's move.
		MovePointer.transform.position = base.transform.position;
		Vector3 position = base.transform.position;
		position.y = 0.0f;
		base.transform.position = position;
		if (!android)
		{
			// Any nonzero axis counts as moving. On android, moved changes only in the joystick
			// start and end handlers.
			if (Input.GetAxis("Horizontal") != 0f || Input.GetAxis("Vertical") != 0f)
			{
				moved = true;
				// For example, h = 1 and v = 0 gives a local offset of (1, 0, 0), and LookAt below
				// then turns the player toward it.
				point.transform.localPosition = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
			}
			else
			{
				moved = false;
			}
		}
		if (moved)
		{
			skin.GetComponent<global::UnityEngine.Animation>().Play("orc_walk");
			base.transform.LookAt(point.transform);
			base.transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
		else
		{
			skin.GetComponent<global::UnityEngine.Animation>().Play("orc_idle");
		}
	}

	public void On_JoystickMove(MovingJoystick move)
	{
		if (android)
		{
			// Joystick x maps to local x and joystick y to local z.
			point.transform.localPosition = new Vector3(move.joystickAxis.x, 0.0f, move.joystickAxis.y);
		}
	}

	public void On_JoystickMoveEnd()
	{
		if (android)
		{
			moved = false;
		}
	}

	public void On_JoystickMoveStart()
	{
		if (android)
		{
			moved = true;
		}
	}

	public void Main()
	{
		MovePointer = GameObject.Find("MovePointer");
		point = GameObject.Find("point");
	}
}
