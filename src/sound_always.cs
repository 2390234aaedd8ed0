using UnityEngine;[global::System.Serializable]
public class sound_always : MonoBehaviour
{
	public sound_always()
	{
	}

	public void Awake()
	{
		// The object survives scene loads. A copy that a later load of its scene brings in goes.
		foreach (sound_always other in Object.FindObjectsOfType(typeof(sound_always)))
		{
			if (other != this && other.name == base.name)
			{
				Object.Destroy(base.gameObject);
				return;
			}
		}
		Object.DontDestroyOnLoad(base.transform.gameObject);
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void Main()
	{
	}
}
