using UnityEngine;

public partial class LevelGeneration : MonoBehaviour {

public int LevelCount;
public GameObject LevelIcon;

public int StartName;

float x, y, z;

	/// <summary>
	/// Builds the level icons in Awake so they exist before any Start runs.
	/// </summary>
	void Awake () {
		Generate();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
