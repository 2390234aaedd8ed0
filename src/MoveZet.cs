/*
 * Moves the object back and forth along local z at spd units per second. The direction flips once
 * z passes 0.5 or -0.5.
 */
using UnityEngine;

public class MoveZet : MonoBehaviour {

	int trig;
	public float spd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (trig==0) {
			float Z1 = transform.localPosition.z+Time.deltaTime*spd;
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Z1);
			
			// The flip happens after the step, so z can overshoot 0.5 by up to one frame's
			// movement.
			if (transform.localPosition.z>0.5f) trig=1-trig;
		} else {
			float Z2 = transform.localPosition.z-Time.deltaTime*spd;
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Z2);
			
			if (transform.localPosition.z<-0.5f) trig=1-trig;
		}
	
	}
}
