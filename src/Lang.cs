/*
 * Sets this object's TextMesh text from the saved lang preference, 0 for English and 1 for
 * Russian, and then removes the component.
 */
using Boo.Lang.Runtime;using UnityEngine;[global::System.Serializable]
public class Lang : MonoBehaviour
{
	public string Russian;

	public string English;

	private int lang;

	public Lang()
	{
	}

	public void Start()
	{
		// A missing key reads as 0, so English is the default.
		lang = PlayerPrefs.GetInt("lang");
		if (lang == 0)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = English;
		}
		if (lang == 1)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = Russian;
		}
		Object.Destroy(this);
	}

	public void Main()
	{
	}
}
