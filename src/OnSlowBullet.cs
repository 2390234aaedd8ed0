/*
 * Adds a SlowOn to the Hero and removes this bullet after 3.5 seconds.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class OnSlowBullet : MonoBehaviour
{
	public OnSlowBullet()
	{
	}

	public void Start()
	{
		GameObject.Find("Hero").AddComponent(typeof(SlowOn));
		UnityEngine.Object.Destroy(base.gameObject, 3.5f);
	}

	public void Update()
	{
	}

	public void Main()
	{
	}
}
