/*
 * Holds the state of a splash shot. Only the constructor and Main do anything: they set speed to 3
 * and find Hero and Dunger.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class OnSplash : MonoBehaviour
{
	private Vector3 startMarker;

	private int speed;

	private float startTime;

	private float journeyLength;

	private Vector3 Target;

	private GameObject Hero;

	private GameObject Dunger;

	private GameObject dg;

	private GameObject skin;

	public GameObject expl;

	public OnSplash()
	{
		speed = 3;
	}

	public void Main()
	{
		Hero = GameObject.Find("Hero");
		Dunger = GameObject.Find("Dunger");
	}
}
