/*
 * Runs a start screen with a level-select panel that is moved between y 0 and y 100. Clicks on
 * objects tagged "button" set Name. While the panel is at 100, any button other than b_back loads
 * the scene whose name matches that button.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	string Name;
	GameObject menu_level;

	void Awake () {
		menu_level = GameObject.Find("menu_level");
	}

	// Use this for initialization
	void Start () {
	
		menu_level.transform.position = new Vector3(menu_level.transform.position.x, 0, menu_level.transform.position.z);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	        if (Input.GetMouseButtonDown(0))
	            Rays();
		
		// This check runs before b_play moves the panel, so the same click that opens it cannot
		// also load a level.
		if (menu_level.transform.position.y==100)
			if (Name=="b_back") 
				menu_level.transform.position = new Vector3(menu_level.transform.position.x, 0, menu_level.transform.position.z);
			else
				if (Name!="")
	               	Application.LoadLevel(Name);
		
		if (Name=="b_play") menu_level.transform.position = new Vector3(menu_level.transform.position.x, 100, menu_level.transform.position.z);	
		
		if (Name=="b_exit") Application.Quit();
		
		Name = "";
	}
	
	public void Rays() {
			
	        var rays = Camera.main.ScreenPointToRay(Input.mousePosition);	
	        RaycastHit hit = new RaycastHit();
			
	        if(Physics.Raycast(rays, out hit, 100))
	            if (hit.collider.tag == "button") {
	                Name = hit.collider.name;
				}
	}
}
