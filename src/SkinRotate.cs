/*
 * Detaches from its parent, then each frame moves to the former parent's position. It turns only
 * part way toward the parent's rotation, so it lags behind turns.
 */
using Boo.Lang.Runtime;using UnityEngine;[global::System.Serializable]
public class SkinRotate : MonoBehaviour
{
	public Transform from;

	public Transform main;

	public int speed;

	public SkinRotate()
	{
		speed = 10;
	}

	public void Start()
	{
		from = base.transform;
		main = base.transform.parent;
		base.transform.parent = null;
	}

	public void Update()
	{
		if ((bool)main)
		{
			base.transform.position = main.position;
			base.transform.rotation = Quaternion.Lerp(from.rotation, main.rotation, Time.deltaTime * speed);
		}
	}

	public void Main()
	{
	}
}
