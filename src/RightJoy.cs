/*
 * Keeps one of the two joysticks by the saved jr preference, renames it joy, and destroys the
 * other and then itself.
 */
using Boo.Lang.Runtime;using UnityEngine;[global::System.Serializable]
public class RightJoy : MonoBehaviour
{
	public RightJoy()
	{
	}

	public void Awake()
	{
		if (PlayerPrefs.GetInt("jr") == 0)
		{
			Object.Destroy(GameObject.Find("joy2"));
			GameObject.Find("joy1").name = "joy";
		}
		else
		{
			Object.Destroy(GameObject.Find("joy1"));
			GameObject.Find("joy2").name = "joy";
		}
		Object.Destroy(this);
	}

	public void Main()
	{
	}
}
