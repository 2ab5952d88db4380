// Stand-in for the Unity engine's services: Time, Input, Screen, GUI, Application, PlayerPrefs,
// Physics, GeometryUtility and Debug, each doing the plain thing the engine does, fed by Host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
		public static float timeScale = 1;
	}

	public static class Input
	{
		/// <summary>
		/// Always empty here, so touchCount is always zero; Unity returns the touches currently on
		/// the screen.
		/// </summary>
		public static Touch[] touches { get { return new Touch[0]; } }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return button == 0 && Host.click != null; }
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public class GUIStyle { }

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static void Box(Rect position, string text, GUIStyle style) { }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (Host.click == null || Host.clickTaken || !position.Contains(matrix.inverse.MultiplyPoint(Host.click.Value))) return false;
			Host.clickTaken = true;
			return true;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { Host.pendingScene = name; }
		public static void LoadLevel(int index) { LoadLevel(Host.Scenes[index]); }
		public static void LoadLevelAsync(string name) { LoadLevel(name); }
		public static void LoadLevelAsync(int index) { LoadLevel(index); }
		/// <summary>
		/// Only logs a line and keeps running, unlike Unity, where Quit closes a built player.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this process, unlike Unity, which keeps them between
		/// runs.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Physics
	{
		// The nearest enabled collider the ray enters; one that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Host.Colliders())
			{
				// Each collider is tested as its axis-aligned bounds box, unlike Unity, which
				// tests the collider's actual shape.
				Bounds b = c.bounds;
				float t = b.Contains(origin) ? -1 : b.Enter(origin, dir);
				if (t >= 0 && t <= best) { best = t; hitInfo = new RaycastHit { collider = c, distance = t, point = origin + dir * t }; }
			}
			return hitInfo.collider != null;
		}
	}

	public static class GeometryUtility
	{
		// Left, right, bottom, top, near and far, each facing into the view.
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Transform t = camera.transform;
			Quaternion r = t.rotation;
			float v = (float)Math.Tan(camera.fieldOfView * Math.PI / 360), h = v * camera.aspect;
			Vector3 p = t.position, f = t.forward;
			return new Plane[] {
				new Plane(r * new Vector3(1, 0, h), p), new Plane(r * new Vector3(-1, 0, h), p),
				new Plane(r * new Vector3(0, 1, v), p), new Plane(r * new Vector3(0, -1, v), p),
				new Plane(f, p + f * camera.nearClipPlane), new Plane(-f, p + f * camera.farClipPlane) };
		}

		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			foreach (Plane pl in planes)
			{
				Vector3 e = bounds.extents, n = pl.normal;
				Vector3 corner = bounds.center + new Vector3(n.x >= 0 ? e.x : -e.x, n.y >= 0 ? e.y : -e.y, n.z >= 0 ? e.z : -e.z);
				if (pl.GetDistanceToPoint(corner) < 0) return false;
			}
			return true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
			Host.Logs.Add(message + "");
		}
		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
			Host.Errors.Add(message + "");
		}
	}
}
