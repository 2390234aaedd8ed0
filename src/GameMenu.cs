/*
 * Runs the in-level buttons. A click is raycast onto objects tagged "button", and the hit name and
 * object are stored for Update to act on and clear in the same frame. Pause and play toggle the
 * time scale and swap the two panels. The menu button loads scene 0. The next button shrinks
 * end_plane for half a second and then reloads the current scene. Finish shows the finish panel
 * and compares TIME with the best time stored under "timer".
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {

string Name;
GameObject Hit;

GameObject MenuFinish;
GameObject MenuPause;
GameObject b_pause;
GameObject joy;

GameObject CameraPoint;

GameObject t_best_t;
GameObject t_best2;

/// <summary>
/// 1 while running and 0 while paused; the value is also used directly as Time.timeScale.
/// </summary>
int trig=1;

public float TIME;

int ends;

GameObject end_plane;
float timer;

	void Awake () {
		MenuFinish = GameObject.Find("MenuFinish");
		MenuPause = GameObject.Find("MenuPause");
		b_pause = GameObject.Find("b_pause");
		joy = GameObject.Find("joy");
		CameraPoint = GameObject.Find("CameraPoint");
		t_best_t = GameObject.Find("t_best_t");
		t_best2 = GameObject.Find("t_best2");
		end_plane = GameObject.Find("end_plane");
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        if (Input.GetMouseButtonDown(0))
            Rays();
		
		if ( Name=="b_pause" || Name=="b_play" ) {
			
			GetComponent<AudioSource>().Play();
			
			// Example: from running (1) this goes to 0, freezing time, putting the pause panel at
			// y 0 and the pause button at y 101.23; the next press reverses both.
			trig=1-trig;
			Time.timeScale=trig;	
			
			int Y = 100*trig;
			MenuPause.transform.localPosition = new Vector3(MenuPause.transform.localPosition.x, Y, MenuPause.transform.localPosition.z);
			
			float Y1 = 100*(1-trig)+1.23f;
			b_pause.transform.localPosition = new Vector3(b_pause.transform.localPosition.x, Y1, b_pause.transform.localPosition.z);
			
		}
		
		if (Name=="b_menu") {
			GetComponent<AudioSource>().Play();
			Hit.transform.localScale*=0.85f;
       	 	Application.LoadLevel(0);
		}
		
		if (Name=="b_next") {
							GetComponent<AudioSource>().Play();

			ends=1;
			Hit.transform.localScale*=0.85f;
			
		if (TIME>10 && Input.GetMouseButtonDown(0))
				GameObject.Find("triggerC").transform.position = new Vector3(0,1,0);
		}
		
		
		// Cleared every frame so each click is acted on only once.
		Name = "";
		Hit = null;
		
		if (ends==1) {	
			timer+=Time.deltaTime;
			
		    // Shrinks 2 units per second on each axis, so about one unit in the 0.5 seconds before
		    // the reload.
		    if (timer<0.5f)
           		end_plane.transform.localScale-=new Vector3(Time.deltaTime, Time.deltaTime, Time.deltaTime)*2;
			else {Destroy(end_plane);	
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
	
	
	public void Rays() {
			
	        var rays = Camera.main.ScreenPointToRay(Input.mousePosition);	
	        RaycastHit hit = new RaycastHit();
			
	        if(Physics.Raycast(rays, out hit, 100))
	            if (hit.collider.tag == "button") {
	                Name = hit.collider.name;
	           		Hit = hit.collider.gameObject;
				}
	}
	
	public void Finish() {
		
		CameraPoint.GetComponent<GameLogic>().enabled=false;
		
		
		MenuFinish.transform.localPosition=new Vector3(MenuFinish.transform.localPosition.x, 0, MenuFinish.transform.localPosition.z);
		b_pause.transform.position=new Vector3(b_pause.transform.position.x, 999, b_pause.transform.position.z);
		
		Destroy(joy);
		
		if (ParseS(TIME)>9)
			t_best_t.GetComponent<TextMesh>().text="" + ParseM(TIME) + ":"+ ParseS(TIME);
		else
			t_best_t.GetComponent<TextMesh>().text="" + ParseM(TIME) + ":0"+ ParseS(TIME);

		float b = PlayerPrefs.GetFloat("timer");
		// A larger TIME counts as the record. With nothing stored, GetFloat returns 0, so any
		// positive time becomes the first record.
		if (b<TIME) {PlayerPrefs.SetFloat("timer", TIME);
				t_best2.GetComponent<TextMesh>().text="New Record!";
		} else {
		if (ParseS(b)>9)
			t_best2.GetComponent<TextMesh>().text="Best Time: " + ParseM(b) + ":"+ ParseS(b);
		else
			t_best2.GetComponent<TextMesh>().text="Best Time: " + ParseM(b) + ":0"+ ParseS(b);
		}
	}
	
		public int ParseM(float t) {
			// Minutes are floor(t/60).
			int i = (int)Mathf.Floor(t / 60);
			return i;
		}
		public int ParseS(float t) {
			int i = (int)Mathf.Floor(t / 60);
			// Whole seconds left after the minutes: 125.7 gives 2 minutes and 5 seconds, which the
			// padding branch shows as 2:05.
			int s = (int)t-60*i;	
			return s;
		}	
}
