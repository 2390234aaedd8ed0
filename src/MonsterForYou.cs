/*
 * Walks an enemy forward on the ground. Every 2 seconds it re-aims at the Hero's position through
 * a child marker named pos.
 */
using System;using Boo.Lang.Runtime;using UnityEngine;using UnityScript.Lang;[Serializable]
public class MonsterForYou : MonoBehaviour
{
	private GameObject Hero;

	public float speed;

	private GameObject pos;

	private float timer;

	public MonsterForYou()
	{
	}

	public void Start()
	{
		// An unset speed of 0 becomes 1, so the enemy still moves.
		if (speed == 0)
		{
			speed = 1f;
		}
		global::System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(base.transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			Transform transform = (Transform)current;
			if (transform.name == "pos")
			{
				pos = transform.gameObject;
				UnityRuntimeServices.Update(enumerator, transform);
			}
		}
	}

	public void Update()
	{
		timer -= Time.deltaTime;
		// timer starts at 0, so the first frame aims at once. Between re-aims the enemy heads for
		// where the Hero was.
		if (timer < 0f)
		{
			pos.transform.position = Hero.transform.position;
			base.transform.LookAt(pos.transform);
			timer = 2f;
		}
		base.transform.Translate(Vector3.forward * Time.deltaTime * speed);
		Vector3 position = base.transform.position;
		position.y = 0.0f;
		base.transform.position = position;
	}

	public void Main()
	{
		Hero = GameObject.Find("Hero");
	}
}
