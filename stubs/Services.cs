// Stand-in for the Unity engine's services and data components (UnityEngine): time, input set by the
// host, player prefs in memory, level loading, log, ray casts against box colliders, the camera, and
// components that only hold data (text, sprites, sound, animation, particles).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool anyKey, mouseDown;
		public static Vector3 mousePosition;

		public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);
		/// <summary>
		/// Only button 0 can report a press in this stub; Unity also reports other buttons such as
		/// 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory for the run only, while Unity's PlayerPrefs are saved between sessions.
		/// </summary>
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int i ? i : 0;
		public static float GetFloat(string key) => prefs.GetValueOrDefault(key) is float f ? f : 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
	}

	public static class Application
	{
		public static int loadedLevel;

		// Carried out at the end of the frame.
		public static void LoadLevel(int index) => Engine.pending = index;
		/// <summary>
		/// An unregistered name throws KeyNotFoundException here; Unity logs an error and loads
		/// nothing.
		/// </summary>
		public static void LoadLevel(string name) => Engine.pending = Engine.levels[name];
		public static void Quit() => Engine.quit = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) => Raycast(ray.origin, ray.direction, out hit, distance);

		// The nearest box within distance; a box that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = distance };
			var d = direction * (1 / direction.magnitude);
			foreach (var c in Engine.Scene().SelectMany(g => g.components.OfType<Collider>()))
			{
				// The box comes from the position and lossyScale with rotation ignored, unlike a
				// Unity collider, which turns with its object.
				Vector3 centre = c.transform.position, size = c.transform.lossyScale;
				double near = double.NegativeInfinity, far = double.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					double lo = centre[i] - Math.Abs(size[i]) / 2 - origin[i], hi = centre[i] + Math.Abs(size[i]) / 2 - origin[i];
					if (d[i] == 0) { if (lo > 0 || hi < 0) far = -1; continue; }
					near = Math.Max(near, Math.Min(lo / d[i], hi / d[i]));
					far = Math.Min(far, Math.Max(lo / d[i], hi / d[i]));
				}
				if (near > 0 && near <= far && near <= hit.distance) hit = new RaycastHit { collider = c, distance = (float)near };
			}
			return hit.collider != null;
		}
	}

	public class Collider : Component { }

	public class Camera : Behaviour
	{
		public static Camera main => Engine.Scene().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		// The screen point, in world units, off the camera's position, along the camera's forward.
		public Ray ScreenPointToRay(Vector3 point) => new Ray(transform.position + transform.rotation * new Vector3(point.x, point.y, 0), transform.forward);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1, 1);
		public Sprite sprite;
	}

	public class AudioSource : Behaviour
	{
		public int plays;

		public void Play() => plays++;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		string playing;

		public void AddClip(string clip) => states.Add(new AnimationState { name = clip });
		public void Play(string clip) => playing = clip;
		public bool IsPlaying(string clip) => playing == clip;
		public IEnumerator GetEnumerator() => states.GetEnumerator();
	}
}
