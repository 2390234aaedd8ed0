/*
 * Runs the tower schedule. Once a key starts play, each time the countdown runs out it picks the
 * next tower from TowerDelay, sends it Activate and resets the countdown. It also fades the bps
 * sprite.
 */
using Boo.Lang.Runtime;using UnityEngine;[global::System.Serializable]
public class GameLogic : MonoBehaviour
{
	private GameObject bps;

	private GameObject TIMER;

	public GameObject[] Tower;

	public float[] TowerDelay;

	public GameObject Target;

	public int step;

	private float timer;

	public bool START;

	public GameLogic()
	{
	}

	public void Start()
	{
		TIMER.active = false;
		timer = 3f;
		Debug.Log(Mathf.Floor(TowerDelay[step]));
		Time.timeScale = 1f;
		Vector3 localPosition = bps.transform.localPosition;
		localPosition.x = 0.0f;
		bps.transform.localPosition = localPosition;
	}

	public void Update()
	{
		timer -= Time.deltaTime;
		if (START)
		{
			if (timer < 0f)
			{
				Convert();
				// Target was just set by Convert, so it is the newly picked tower that activates.
				Target.BroadcastMessage("Activate");
			}
		}
		else if (Input.anyKey && timer < 2f)
		{
			// A key only counts once a second of the 3-second start timer has passed.
			START = true;
			TIMER.active = true;
		}
		if (bps.transform.localPosition.x == 0.0)
		{
			// While bps sits at local x 0, its alpha falls by 1 per second.
			float a = ((SpriteRenderer)bps.GetComponent(typeof(SpriteRenderer))).color.a - Time.deltaTime;
			Color color = ((SpriteRenderer)bps.GetComponent(typeof(SpriteRenderer))).color;
			color.a = a;
			((SpriteRenderer)bps.GetComponent(typeof(SpriteRenderer))).color = color;
		}
	}

	public void Convert()
	{
		Debug.Log(Mathf.Floor(TowerDelay[step]));
		// Each TowerDelay entry packs two values. The integer part indexes Tower, and the fraction
		// times 100 is the next wait. For example, 3.05 picks Tower[3] and waits about 5 seconds.
		Target = Tower[(int)Mathf.Floor(TowerDelay[step])];
		timer = (TowerDelay[step] - Mathf.Floor(TowerDelay[step])) * 100f;
		step++;
		if (step > TowerDelay.Length - 1)
		{
			// After the last entry the component removes itself, which ends the schedule.
			Object.Destroy(this);
		}
	}

	public void Main()
	{
		bps = GameObject.Find("bps");
		TIMER = GameObject.Find("TIMER");
	}
}
