using UnityEngine;[global::System.Serializable]
public class sound_always : MonoBehaviour
{
	public sound_always()
	{
	}

	public void Awake()
	{
		// The object survives scene loads. Each load of a scene holding it brings in another copy.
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
