using Boo.Lang.Runtime;using UnityEngine;[global::System.Serializable]
public class OnMine : MonoBehaviour
{
	private float timer;

	public GameObject expl;

	public OnMine()
	{
		// The timer is set only here and nothing else in this class reads it.
		timer = 0.1f;
	}

	/// <summary>
	/// The explosion copy gets the mine's position and rotation. It is removed after 5 s, while the
	/// mine goes at once.
	/// </summary>
	public void Boom()
	{
		GameObject explosion = (GameObject)Object.Instantiate(expl, base.transform.position, base.transform.rotation);
		Object.Destroy(explosion, 5f);
		Object.Destroy(base.gameObject);
	}

	public void Main()
	{
	}
}
