/*
 * Walks a character back and forth across the menu scene. It steers toward the "point" object,
 * whose local x is set to 15 or -15. It flips direction once its own x passes 12 or drops below
 * -11, so it turns before reaching the target.
 */
using UnityEngine;

public class RunningMenu : MonoBehaviour {

GameObject skin;
public Animation anim;

GameObject point;
int trig;

	void Awake () {
		point = GameObject.Find("point");
	}

	// Use this for initialization
	void Start () {
		
	        // Only direct children are searched; the last one named "skin" is used.
	        foreach (Transform t in transform.transform)
	            if (t.name=="skin")
	            		skin=t.gameObject;
				
		anim = skin.GetComponent<Animation>();
				
	        // Doubles the playback speed of every animation state on the skin.
	        foreach(AnimationState state in anim)
	            state.speed=2;
			
	}
	
	// Update is called once per frame
	void Update () {
		
		skin.GetComponent<Animation>().Play("orc_walk");
		
		transform.LookAt(point.transform);
		transform.Translate(Vector3.forward*Time.deltaTime*5);
		
		
		if (trig==0) {
		int X1 = 15;
		point.transform.localPosition = new Vector3(X1, point.transform.localPosition.y, point.transform.localPosition.z);
		
			if (transform.position.x>12) trig=1-trig;
		} else  {
			if (transform.position.x<-11) trig=1-trig;
		int X2 = -15;
		point.transform.localPosition = new Vector3(X2, point.transform.localPosition.y, point.transform.localPosition.z);			
		}
	}
}
