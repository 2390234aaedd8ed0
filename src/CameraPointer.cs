/*
 * Trails the object named Hero, easing toward its position each frame.
 */
using Boo.Lang.Runtime;using UnityEngine;[global::System.Serializable]
public class CameraPointer : MonoBehaviour
{
	private GameObject hero;

	public global::UnityEngine.Transform startMarker;

	public Transform endMarker;

	public CameraPointer()
	{
	}

	public void Update()
	{
		// This closes Time.deltaTime * 2 of the remaining gap per frame, about 3% at 60 fps. It
		// needs hero to have been set by Main first.
		base.transform.position = Vector3.Lerp(base.transform.position, hero.transform.position, Time.deltaTime * 2f);
	}

	public void Main()
	{
		hero = GameObject.Find("Hero");
	}
}
