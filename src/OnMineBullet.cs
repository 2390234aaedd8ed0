/*
 * Throws a mine from its launch point to where the Hero stood at Start, moving at 3 units per
 * second while a skin child arcs and tips over. When the skin falls below y 0, the shell is
 * replaced by a copy of the object named Mine.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class OnMineBullet : MonoBehaviour
{
	private Vector3 startMarker;

	private int speed;

	private float startTime;

	private float journeyLength;

	private Vector3 Target;

	private GameObject Hero;

	private GameObject mine;

	private GameObject skin;

	public OnMineBullet()
	{
		speed = 3;
	}

	public void Start()
	{
		startMarker = base.transform.position;
		Target = Hero.transform.position;
		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker, Target);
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
	}

	public void Update()
	{
		// The fraction reaches 1 after journeyLength / 3 seconds, so a 9-unit throw takes 3
		// seconds. Lerp clamps t at 1.
		float distCovered = (Time.time - startTime) * speed;
		float fractionOfJourney = distCovered / journeyLength;
		base.transform.position = Vector3.Lerp(startMarker, Target, fractionOfJourney);
		if (fractionOfJourney < 0.5f)
		{
			// Both branches move the skin at (2 - 4f) * 6.5 units per second. That is 13 up at f =
			// 0, none at f = 0.5, and 13 down at f = 1.
			float y = skin.transform.localPosition.y + (2f - fractionOfJourney * 4f) * Time.deltaTime * 6.5f;
			Vector3 localPosition = skin.transform.localPosition;
			localPosition.y = y;
			skin.transform.localPosition = localPosition;
		}
		else
		{
			float y2 = skin.transform.localPosition.y - (fractionOfJourney * 4f - 2f) * Time.deltaTime * 6.5f;
			Vector3 localPosition = skin.transform.localPosition;
			localPosition.y = y2;
			skin.transform.localPosition = localPosition;
		}
		// Pitch grows from 0 to 122 degrees over the trip.
		skin.transform.localEulerAngles = new Vector3(fractionOfJourney * 122f, 0f, 0f);
		if (!(skin.transform.position.y >= 0.0))
		{
			UnityEngine.Object.Destroy(base.gameObject);
			GameObject landedMine = (GameObject)UnityEngine.Object.Instantiate(mine, base.transform.position, base.transform.rotation);
			// The rename removes the (Clone) suffix that Instantiate adds, so the copy carries the
			// name Main searches for.
			landedMine.name = "Mine";
		}
	}

	public void Main()
	{
		Hero = GameObject.Find("Hero");
		mine = GameObject.Find("Mine");
	}
}
