/*
 * Spins this object about its local z axis at 80 degrees per second.
 */
using Boo.Lang.Runtime;using UnityEngine;[global::System.Serializable]
public class RotateZ : MonoBehaviour
{
	public RotateZ()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		// Reading localEulerAngles returns z within 0 to 360, so it never grows without bound.
		float z = base.transform.localEulerAngles.z + 80f * Time.deltaTime;
		Vector3 localEulerAngles = base.transform.localEulerAngles;
		localEulerAngles.z = z;
		base.transform.localEulerAngles = localEulerAngles;
	}

	public void Main()
	{
	}
}
