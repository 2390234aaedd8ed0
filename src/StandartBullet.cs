/*
 * Attack spawns a bullet 0.9 above this object with its rotation. Except for the splash, slow and
 * mine towers, the bullet is pushed 0.9 further forward.
 */
using Boo.Lang.Runtime;using UnityEngine;using UnityScript.Lang;[global::System.Serializable]
public class StandartBullet : MonoBehaviour
{
	public GameObject bullet;

	public StandartBullet()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void Attack()
	{
		GameObject shot = (GameObject)Object.Instantiate(bullet, base.transform.position + new Vector3(0f, 0.9f, 0f), base.transform.rotation);
		if (name != "SplashTower" && name != "SlowTower" && name != "MineTower")
		{
			shot.transform.Translate(Vector3.forward * 0.9f);
		}
	}

	public void Main()
	{
	}
}
