/*
 * A tower waits at StartY until Activate and then rises at 3 units per second. When it passes y 0
 * it snaps there, gives its skin child a SkinRotate at speed 15, and fires. active is 0 idle, 1
 * rising and 2 firing.
 */
using Boo.Lang.Runtime;using UnityEngine;using UnityScript.Lang;[global::System.Serializable]
public class Tower : MonoBehaviour
{
	public float AtkSpd;

	public float StartY;

	private float timer;

	private int active;

	private global::UnityEngine.GameObject target;

	private global::UnityEngine.GameObject skin;

	public Tower()
	{
	}

	public void Start()
	{
		global::System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(base.transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is global::UnityEngine.Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(global::UnityEngine.Transform));
			}
			global::UnityEngine.Transform transform = (global::UnityEngine.Transform)current;
			if (transform.name == "skin")
			{
				skin = transform.gameObject;
				UnityRuntimeServices.Update(enumerator, transform);
			}
		}
		Vector3 position = base.transform.position;
		position.y = StartY;
		base.transform.position = position;
	}

	public void Update()
	{
		if (active == 1)
		{
			base.transform.Translate(Vector3.up * Time.deltaTime * 3f);
			if (base.transform.position.y > 0.0)
			{
				active = 2;
				Vector3 position = base.transform.position;
				position.y = 0.0f;
				base.transform.position = position;
				skin.AddComponent(typeof(SkinRotate));
				((SkinRotate)skin.GetComponent(typeof(SkinRotate))).speed = 15;
			}
		}
		if (active != 2)
		{
			// Only a risen tower counts down and fires.
			return;
		}
		timer -= Time.deltaTime;
		// timer starts at 0, so the first shot comes on the first firing frame.
		if (timer < 0f)
		{
			// It faces the Hero before each shot.
			base.transform.LookAt(target.transform);
			timer = AtkSpd;
			// BroadcastMessage reaches every component on this object and its children that has an
			// Attack method.
			BroadcastMessage("Attack");
		}
	}

	public void Activate()
	{
		active = 1;
		// The smoke is a copy of the object named Smoke, set at this tower at height 0.5 with
		// emission turned on.
		GameObject smoke = (GameObject)Object.Instantiate(GameObject.Find("Smoke"), base.transform.position, base.transform.rotation);
		Vector3 position = smoke.transform.position;
		position.y = 0.5f;
		smoke.transform.position = position;
		((ParticleEmitter)smoke.GetComponent(typeof(ParticleEmitter))).emit = true;
	}

	public void Attack()
	{
	}

	public void Main()
	{
		target = GameObject.Find("Hero");
	}
}
