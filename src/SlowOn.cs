using Boo.Lang.Runtime;using UnityEngine;[global::System.Serializable]
public class SlowOn : MonoBehaviour
{
	private float speed1;

	private float timer;

	public SlowOn()
	{
	}

	public void Start()
	{
		// The speed captured here is the value restored at the end. A slow added while another is
		// on takes the full speed that the first one captured.
		SlowOn first = (SlowOn)GetComponent(typeof(SlowOn));
		speed1 = (first != this) ? first.speed1 : ((Control)GetComponent(typeof(Control))).speed;
	}

	public void Update()
	{
		timer -= Time.deltaTime;
		// The timer starts at 0, so from the first frame the hero moves at 75% of the captured
		// speed.
		if (timer < 0f)
		{
			((Control)GetComponent(typeof(Control))).speed = speed1 * 0.75f;
		}
		// After 3.5 s full speed is restored and the component removes itself.
		if (timer < -3.5f)
		{
			((Control)GetComponent(typeof(Control))).speed = speed1;
			Object.Destroy(this);
		}
	}

	public void Main()
	{
	}
}
