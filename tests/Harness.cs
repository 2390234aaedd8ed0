/*
 * Shared base for the level tests: xUnit builds a new instance for each test, so the constructor
 * clears the engine's static state and registers both scenes first. The helpers find objects by
 * name, step time in 0.05 s frames as Program does, and load scene 1 with one frame so every Start
 * has run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static: one test at a time, each from a clean engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Harness
{
	protected Harness()
	{
		Engine.Reset();
		Scenes.Register();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	protected static GameObject Child(GameObject parent, string name) => parent.transform.Cast<Transform>().First(t => t.name == name).gameObject;

	protected static GameObject Make(string name, float x, float y, float z, params Type[] parts) => Scenes.Make(name, null, x, y, z, parts);

	protected static void Run(float seconds)
	{
		for (float t = 0; t < seconds - 0.001f; t += 0.05f) Engine.Frame(0.05f);
	}

	protected static void Level()
	{
		Engine.Load(1);
		Engine.Frame(0.05f);
	}
}
