using UnityEngine;

public class HeroRandomPos : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Picks a new integer spot every frame; the int Range excludes the upper bound, so x spans
		// -6..5 and z -4..3.
		int X = Random.Range(-6, 6);
		
		transform.position = new Vector3(X, transform.position.y, transform.position.z);
	
		int  Z = Random.Range(-4, 4);

		transform.position = new Vector3(transform.position.x, transform.position.y, Z);
		
		
	}
}
