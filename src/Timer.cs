/*
 * Counts time up in c, passes it to GameMenu on the main camera and shows it as minutes and
 * seconds. While c is not positive and main is set, it lowers baricade.
 */
using Boo.Lang.Runtime;using UnityEngine;[global::System.Serializable]
public class Timer : MonoBehaviour
{
	public float c;

	private int s;

	private int m;

	public bool main;

	private GameObject baricade;

	public Timer()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		c += Time.deltaTime;
		((GameMenu)Camera.main.GetComponent(typeof(GameMenu))).TIME = c;
		m = (int)Mathf.Floor(c / 60f);
		s = (int)(c - 60f * m);
		// Seconds under 10 get a leading zero. For example, c = 65.3 gives m = 1 and s = 5 and
		// shows 1:05.
		if (s > 9)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, m), ":"), s);
		}
		else
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, m), ":0"), s);
		}
		if (!(c > 0f))
		{
			c = 0f;
			if (main)
			{
				float y = baricade.transform.position.y - Time.deltaTime * 2f;
				Vector3 position = baricade.transform.position;
				position.y = y;
				baricade.transform.position = position;
			}
		}
	}

	public void Main()
	{
		baricade = GameObject.Find("baricade");
	}
}
