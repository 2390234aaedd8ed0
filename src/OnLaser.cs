/*
 * Drives a laser attack. Start finds the laserpoint, marker and lighting children, and for
 * rotating lasers it picks a sweep side and raycasts for a turret. For 3 seconds the marker flies
 * ahead. After that the marker goes, the beam spins and lengthens, and the object sweeps if rotate
 * is set.
 */
using Boo.Lang.Runtime;using UnityEngine;using UnityScript.Lang;[global::System.Serializable]
public class OnLaser : MonoBehaviour
{
	private global::UnityEngine.GameObject point;

	private global::UnityEngine.GameObject marker;

	private global::UnityEngine.GameObject laser;

	public bool rotate;

	private int side;

	private global::UnityEngine.GameObject turret;

	private float timer;

	public OnLaser()
	{
	}

	public void Start()
	{
		global::System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(base.transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			Transform transform = (Transform)current;
			if (transform.name == "laserpoint")
			{
				point = transform.gameObject;
				UnityRuntimeServices.Update(enumerator, transform);
			}
			if (transform.name == "marker")
			{
				marker = transform.gameObject;
				UnityRuntimeServices.Update(enumerator, transform);
			}
			if (transform.name == "lighting")
			{
				laser = transform.gameObject;
				UnityRuntimeServices.Update(enumerator, transform);
			}
			// These steps sit inside the child loop, so they repeat for each child, and the last
			// side drawn is kept.
			global::UnityEngine.Object.Destroy(base.gameObject, 15f);
			timer = 3f;
			if (rotate)
			{
				// Range with int bounds excludes the max, so side is 0 or 1.
				side = global::UnityEngine.Random.Range(0, 2);
				RayCheck();
			}
		}
		marker.transform.LookAt(point.transform);
		float x = marker.transform.localPosition.x + 0.01f;
		Vector3 localPosition = marker.transform.localPosition;
		localPosition.x = x;
		marker.transform.localPosition = localPosition;
	}

	public void Update()
	{
		timer -= Time.deltaTime;
		if (timer < 0f)
		{
			// This branch runs every frame after the countdown ends, and the marker is gone after
			// the first of those frames.
			if ((bool)marker)
			{
				global::UnityEngine.Object.Destroy(marker.gameObject);
			}
			Vector3 localPosition = laser.transform.localPosition;
			localPosition.y = 0.0f;
			laser.transform.localPosition = localPosition;
			// The beam spins 1000 degrees per second about local z and lengthens 0.3 per second.
			float z = laser.transform.localEulerAngles.z + Time.deltaTime * 1000f;
			Vector3 localEulerAngles = laser.transform.localEulerAngles;
			localEulerAngles.z = z;
			laser.transform.localEulerAngles = localEulerAngles;
			float z2 = laser.transform.localScale.z + Time.deltaTime * 0.3f;
			Vector3 localScale = laser.transform.localScale;
			localScale.z = z2;
			laser.transform.localScale = localScale;
			// Side 0 sweeps the laser at +10 degrees per second and side 1 at -10. The turret, if
			// one was found, keeps facing the laser point.
			if (rotate)
			{
				if (side == 0)
				{
					float y2 = base.transform.eulerAngles.y + Time.deltaTime * 10f;
					Vector3 eulerAngles = base.transform.eulerAngles;
					eulerAngles.y = y2;
					base.transform.eulerAngles = eulerAngles;
				}
				if (side == 1)
				{
					float y3 = base.transform.eulerAngles.y - Time.deltaTime * 10f;
					Vector3 eulerAngles = base.transform.eulerAngles;
					eulerAngles.y = y3;
					base.transform.eulerAngles = eulerAngles;
				}
				if ((bool)turret)
				{
					turret.transform.LookAt(point.transform);
				}
			}
			if (timer < -3f)
			{
				// Since timer started at 3, this is 6 seconds after Start, before the 15-second
				// removal.
				global::UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		else
		{
			// Until the countdown ends, the marker travels 100 units per second.
			marker.transform.Translate(Vector3.forward * Time.deltaTime * 100f);
		}
	}

	public void RayCheck()
	{
		// Casts 20 units backward. The first hit becomes the turret unless it is tagged ground.
		Vector3 forward = base.transform.TransformDirection(Vector3.forward);
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(base.transform.position, -forward, out hitInfo, 20f) && hitInfo.collider.tag != "ground")
		{
			turret = hitInfo.collider.gameObject;
			Debug.Log(turret);
		}
	}

	public void Main()
	{
	}
}
