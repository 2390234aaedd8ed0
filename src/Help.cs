using UnityEngine;

/// <summary>
/// Help prop that waits 4 seconds, slides right at 15 units per second, and is destroyed after 7
/// seconds.
/// </summary>
public class Help : MonoBehaviour {

float timer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		timer+=Time.deltaTime;
		
		if (timer>4) {
			transform.localPosition = new Vector3(transform.localPosition.x+Time.deltaTime*15, transform.localPosition.y, transform.localPosition.z);
			if (timer>7)
				Destroy(gameObject);			
		}
		
	}
}
