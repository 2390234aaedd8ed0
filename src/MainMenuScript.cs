/*
 * Runs the main menu: clicks on objects tagged "button" set Name, and Update handles it in the
 * same frame. Play and exit both fade in the bp_loading sprite, then load scene 1 or quit once it
 * is opaque. The two checkboxes toggle the PlayerPrefs ints "jr" and "sounds" between 0 and 1.
 * Those values pick the sprite from spr1 and, for "sounds", also set the global audio volume.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

float timer;

string Name;

GameObject bpl;

GameObject Play;
GameObject best;

public Sprite[] spr1;

GameObject checkbox;
GameObject checkbox2;

int loading, quitting;

	void Awake () {
		bpl = GameObject.Find("bp_loading");
		Play = GameObject.Find("Play");
		best = GameObject.Find("best");
		checkbox = GameObject.Find("checkbox");
		checkbox2 = GameObject.Find("checkbox2");
	}

	// Use this for initialization
	void Start () {
	

	float b = PlayerPrefs.GetFloat("timer");
	// A stored best time of 0 means no best time has been saved yet, so sound is switched on by
	// default.
	if (b==0) PlayerPrefs.SetInt("sounds", 1);


		

	if (ParseS(b)>9)
	best.GetComponent<TextMesh>().text= ""+ParseM(b)+":" + ParseS(b);
	else
	best.GetComponent<TextMesh>().text=""+ParseM(b)+":0" + ParseS(b);
	
	// Each stored flag is 0 or 1, so spr1 needs at least two sprites: off at index 0 and on at
	// index 1.
	checkbox.GetComponent<SpriteRenderer>().sprite=spr1[PlayerPrefs.GetInt("jr")];
	checkbox2.GetComponent<SpriteRenderer>().sprite=spr1[PlayerPrefs.GetInt("sounds")];

		AudioListener.volume=PlayerPrefs.GetInt("sounds");
	}
	
	// Update is called once per frame
	void Update () {
	
        // Once exit has been chosen, further clicks are ignored during the fade.
        if (Input.GetMouseButtonDown(0) && quitting!=1)
            Rays();
		if (Name=="Play") {
			loading=1;
			bpl.transform.localPosition=new Vector3(bpl.transform.localPosition.x, 0, bpl.transform.localPosition.z);
			Play.transform.position=new Vector3(900, Play.transform.position.y, Play.transform.position.z);
				GetComponent<AudioSource>().Play();
		}
			
			
			if (Name=="rightjoy") {
			// 1 - value flips the flag: 0 becomes 1 and 1 becomes 0.
			PlayerPrefs.SetInt("jr", 1-PlayerPrefs.GetInt("jr"));
			checkbox.GetComponent<SpriteRenderer>().sprite=spr1[PlayerPrefs.GetInt("jr")];
				GetComponent<AudioSource>().Play();
		}
			
			if (Name=="sounds") {
			PlayerPrefs.SetInt("sounds", 1-PlayerPrefs.GetInt("sounds"));
			checkbox2.GetComponent<SpriteRenderer>().sprite=spr1[PlayerPrefs.GetInt("sounds")];
				
					GetComponent<AudioSource>().Play();
				// The volume is either 0 (muted) or 1 (full), taken straight from the flag.
				AudioListener.volume=PlayerPrefs.GetInt("sounds");

		}
			if (Name=="exit") {
				GetComponent<AudioSource>().Play();
			bpl.transform.localPosition=new Vector3(bpl.transform.localPosition.x, 0, bpl.transform.localPosition.z);
			Play.transform.position=new Vector3(900, Play.transform.position.y, Play.transform.position.z);
			quitting=1;
			GameObject.Find("best_t 1").GetComponent<TextMesh>().text = "Good luck!";
			
			best.transform.position=new Vector3(best.transform.position.x, 999, best.transform.position.z);
		}
		
		Name = "";
		
		if (loading==1) {
			// Moves the checkboxes' parent out of view while the screen fades.
			checkbox.transform.parent.transform.position=new Vector3(checkbox.transform.parent.transform.position.x, 900, checkbox.transform.parent.transform.position.z);
			// Alpha rises by deltaTime each frame, so a fade from fully transparent takes about
			// one second.
			float k = bpl.GetComponent<SpriteRenderer>().color.a+Time.deltaTime;
			Color p = bpl.GetComponent<SpriteRenderer>().color;
			p.a = k;
			bpl.GetComponent<SpriteRenderer>().color = p;
		if (bpl.GetComponent<SpriteRenderer>().color.a>=1) Application.LoadLevel(1);
		}
		
		if (quitting==1) {
			checkbox.transform.parent.transform.position=new Vector3(checkbox.transform.parent.transform.position.x, 900, checkbox.transform.parent.transform.position.z);
			
			float k= bpl.GetComponent<SpriteRenderer>().color.a+Time.deltaTime;
			Color p = bpl.GetComponent<SpriteRenderer>().color;
			p.a = k;
			bpl.GetComponent<SpriteRenderer>().color = p;
		if (bpl.GetComponent<SpriteRenderer>().color.a>=1) Application.Quit();
		}
		
	}
	
	public void Rays() {
			
	        var rays = Camera.main.ScreenPointToRay(Input.mousePosition);	
	        RaycastHit hit = new RaycastHit();
			
	        if(Physics.Raycast(rays, out hit, 100))
	            if (hit.collider.tag == "button") {
	                Name = hit.collider.name;
				}
	}
	public int ParseM(float t) {
		int i = (int)Mathf.Floor(t / 60);
		return i;
	}
	public int ParseS(float t) {
		int i = (int)Mathf.Floor(t / 60);
		int s = (int)t-60*i;	
		return s;
	}	
}
