/*
 * For 7 seconds it flies the main camera forward at 1.5 units per second. After 2 seconds it holds
 * the local y of MenuFinish at 0.
 */
using Boo.Lang.Runtime;using UnityEngine;[global::System.Serializable]
public class Die : MonoBehaviour
{
	private float timer;

	private GameObject defeat;

	public Die()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		timer += Time.deltaTime;
		if (timer < 7f)
		{
			Camera.main.transform.Translate(Vector3.forward * Time.deltaTime * 1.5f);
		}
		if (timer > 2f)
		{
			Vector3 localPosition = defeat.transform.localPosition;
			localPosition.y = 0.0f;
			defeat.transform.localPosition = localPosition;
		}
	}

	public void Main()
	{
		defeat = GameObject.Find("MenuFinish");
	}
}
