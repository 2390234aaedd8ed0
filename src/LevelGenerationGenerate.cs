using UnityEngine;

public partial class LevelGeneration {

	/// <summary>
	/// Lays LevelCount copies of LevelIcon under this object, five to a row, two units apart, with
	/// x, y, z as the running spot. Each icon is named by its level number from StartName up, so
	/// Menu loads that level when it is clicked.
	/// </summary>
	void Generate () {
		for (int i = 0; i < LevelCount; i++) {
			x = i % 5 * 2;
			y = -(i / 5) * 2;
			GameObject icon = (GameObject)Instantiate(LevelIcon, transform.position + new Vector3(x, y, z), transform.rotation);
			icon.transform.parent = transform;
			icon.name = "" + (StartName + i);
		}
	}
}
