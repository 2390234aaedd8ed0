/*
 * On each primary mouse press, broadcasts showInterstitial to the object with that name.
 */
using UnityEngine;[global::System.Serializable]
public class b : MonoBehaviour
{
	public b()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			GameObject.Find("AdmobVNTISInterstitialObject").BroadcastMessage("showInterstitial");
		}
	}

	public void Main()
	{
	}
}
