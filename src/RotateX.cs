/*
 * Tilts the object back and forth about its local x axis at spd degrees per second. Rising stops
 * once the angle passes 70 and falling stops once it drops below 60.
 */
using UnityEngine;

public class RotateX : MonoBehaviour {

	int trig;
	public float spd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if (trig==0) {
			float X1 = transform.localEulerAngles.x+Time.deltaTime*spd;
			transform.localEulerAngles = new Vector3(X1, transform.localEulerAngles.y, transform.localEulerAngles.z);
			
			// localEulerAngles reports 0 to 360 degrees, so these bounds assume the tilt stays in
			// that range without wrapping.
			if (transform.localEulerAngles.x>70) trig=1-trig;
		} else {
			float X2 = transform.localEulerAngles.x-Time.deltaTime*spd;
			transform.localEulerAngles = new Vector3(X2, transform.localEulerAngles.y, transform.localEulerAngles.z);
			
			if (transform.localEulerAngles.x<60) trig=1-trig;
		}
	}
}
