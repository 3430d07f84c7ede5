// Stand-in for Unity's services and built-in components (UnityEngine): time, screen, input, prefs,
// level loading, immediate-mode GUI, audio and the rest the game's scripts call, written from their
// use. The host sets the input and reads what was drawn, played and opened.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>deltaTime is the frame's time times timeScale; time adds it up.</summary>
		public static float deltaTime, time, timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	/// <summary>Saved ints; an unset key reads 0.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }

	public struct Touch
	{
		public int fingerId;
		/// <summary>Screen pixels, y counting up from the bottom.</summary>
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>What the host sets for one frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<string> keysDown = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		internal static void Clear() { touches = new Touch[0]; keysDown.Clear(); axes.Clear(); }
	}

	public static class iPhoneInput
	{
		public static Vector3 acceleration;
	}

	public class AsyncOperation
	{
		public float progress;
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>The host's builder of each scene, by index.</summary>
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitCalled;
		internal static AsyncOperation loading;
		internal static int loadingLevel;

		/// <summary>Destroys the scene and builds scene index.</summary>
		public static void LoadLevel(int index)
		{
			Engine.Clear();
			loadedLevel = index;
			levels[index]();
		}

		/// <summary>Loads at the start of the next frame.</summary>
		public static AsyncOperation LoadLevelAsync(int index)
		{
			loadingLevel = index;
			return loading = new AsyncOperation();
		}

		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void Quit() { quitCalled = true; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public static class Resources
	{
		/// <summary>There are no assets: a blank texture named by its path.</summary>
		public static Object Load(string path) { return new Texture2D(0, 0) { name = path }; }
	}

	public static class GUI
	{
		public static int depth;
		public static Color color;
		/// <summary>What OnGUI drew this frame, with the turn it was drawn at.</summary>
		public static readonly List<(Texture texture, Rect rect, float angle)> drawn = new List<(Texture, Rect, float)>();
		internal static float angle;
		public static void DrawTexture(Rect position, Texture image) { drawn.Add((image, position, angle)); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.angle += angle; }
	}

	/// <summary>A screen-space picture; pixelInset in pixels from the bottom left.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f, pitch = 1f;
		/// <summary>Every clip played, as "object: clip".</summary>
		public static readonly List<string> played = new List<string>();
		public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(name + ": " + (clip ? clip.name : "none")); }
		/// <summary>Nothing plays on: one-shots are only recorded.</summary>
		public void Stop() { }
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
		public Vector3 velocity;
		public float mass = 1f;
	}

	public class Renderer : Component
	{
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		/// <summary>The camera of the active object tagged "MainCamera".</summary>
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; } }

		/// <summary>Pinhole projection: pixels from the bottom left, z the depth.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Vector3.From(System.Numerics.Vector3.Transform((position - transform.position).n, System.Numerics.Quaternion.Inverse(transform.rotation.q)));
			float focal = Screen.height / 2f / MathF.Tan(fieldOfView * MathF.PI / 360f);
			return new Vector3(Screen.width / 2f + p.x * focal / p.z, Screen.height / 2f + p.y * focal / p.z, p.z);
		}
	}

	public struct Plane
	{
	}

	public struct RaycastHit
	{
	}

	public static class GeometryUtility
	{
		/// <summary>Nothing is rendered, so there is no frustum to cull against: six blank planes.</summary>
		public static Plane[] CalculateFrustumPlanes(Camera camera) { return new Plane[6]; }
	}

	public class Collision
	{
		public GameObject gameObject;
	}
}
