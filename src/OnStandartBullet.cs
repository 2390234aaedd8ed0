/*
 * Flies straight ahead at speed. Each frame it casts a ray from 5 units above along the bullet's
 * negative local up axis, and a first hit not tagged ground sinks the bullet and removes it a
 * second later.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class OnStandartBullet : MonoBehaviour
{
	public float speed;

	public OnStandartBullet()
	{
	}

	public void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 10f);
	}

	public void Update()
	{
		base.transform.Translate(Vector3.forward * Time.deltaTime * speed);
		RayCheck();
	}

	public void RayCheck()
	{
		Vector3 up = base.transform.TransformDirection(Vector3.up);
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(base.transform.position + new Vector3(0.0f, 5f, 0.0f), -up, out hitInfo, 20f) && hitInfo.collider.tag != "ground")
		{
			float y = base.transform.position.y - 0.2f;
			Vector3 position = base.transform.position;
			position.y = y;
			base.transform.position = position;
			// The check repeats each frame until removal, so the bullet sinks 0.2 per frame
			// meanwhile.
			UnityEngine.Object.Destroy(base.gameObject, 1f);
		}
	}

	public void Main()
	{
	}
}
