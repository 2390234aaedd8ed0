/*
 * Shrinks this object every frame, with y shrinking at two thirds the rate of x and z. It destroys
 * the object once its x scale falls below 1.
 */
using Boo.Lang.Runtime;using UnityEngine;[global::System.Serializable]
public class LightEffect : MonoBehaviour
{
	public float speed;

	public LightEffect()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		float x = base.transform.localScale.x - Time.deltaTime * speed;
		Vector3 localScale = base.transform.localScale;
		localScale.x = x;
		base.transform.localScale = localScale;
		float y = base.transform.localScale.y - Time.deltaTime * speed * 0.66f;
		localScale = base.transform.localScale;
		localScale.y = y;
		base.transform.localScale = localScale;
		float z = base.transform.localScale.z - Time.deltaTime * speed;
		localScale = base.transform.localScale;
		localScale.z = z;
		base.transform.localScale = localScale;
		// For example, speed 3 and a starting x scale of 4 reach this after (4 - 1) / 3 = 1
		// second.
		if (base.transform.localScale.x < 1f)
		{
			Object.Destroy(base.gameObject);
		}
	}

	public void Main()
	{
	}
}
