// Stand-in for the Unity engine (host, not rebuilt): the host's settings and input for the leaf parts (folders, device id, touches, keys, button clicks).
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace Stubs
{
	public static partial class Engine
	{
		static string dataPath;

		// Application.persistentDataPath: as set by the host, else env BUBBLES_DATA_DIR, else ~/.local/share/bubbles; created when set.
		public static string DataPath
		{
			get
			{
				if (dataPath == null)
				{
					string env = Environment.GetEnvironmentVariable("BUBBLES_DATA_DIR");
					DataPath = string.IsNullOrEmpty(env) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "bubbles") : env;
				}
				return dataPath;
			}
			set
			{
				dataPath = value;
				Directory.CreateDirectory(value);
				PlayerPrefs.Reload();
			}
		}

		// SystemInfo.deviceUniqueIdentifier when set.
		public static string DeviceId { get; set; }
		// EventSystem.current.IsPointerOverGameObject().
		public static bool PointerOverUI { get; set; }
		// The pointer is a mouse: the host's touches drive only the mouse, and there are no touches.
		public static bool Mouse { get; set; }
		// Set by Application.Quit().
		public static bool QuitRequested { get; set; }

		public static void RegisterResource(string path, UnityEngine.Object obj) => Resources.Register(path, obj);

		// One finger (0), taken by the next frames one event each; the mouse follows it.
		public static void TouchDown(Vector2 screen) => Input.Enqueue(TouchPhase.Began, screen);
		public static void TouchMove(Vector2 screen) => Input.Enqueue(TouchPhase.Moved, screen);
		public static void TouchUp(Vector2 screen) => Input.Enqueue(TouchPhase.Ended, screen);
		public static void KeyDown(KeyCode key) => Input.PressKey(key);

		public static void Tap(Vector2 screen)
		{
			TouchDown(screen); Frame();
			TouchUp(screen); Frame();
		}

		public static void Drag(Vector2 from, Vector2 to, int steps)
		{
			TouchDown(from); Frame();
			for (int i = 1; i <= steps; i++) { TouchMove(Vector2.Lerp(from, to, (float)i / steps)); Frame(); }
			TouchUp(to); Frame();
		}

		// Presses the Button of the named scene object (a path goes through GameObject.Find) if it is active and interactable.
		public static bool Click(string name)
		{
			GameObject target = null;
			if (name.Contains('/')) target = GameObject.Find(name);
			else foreach (GameObject go in SceneObjects) if (go && go.name == name && go.activeInHierarchy && go.GetComponent<Button>()) { target = go; break; }
			Button b = target ? target.GetComponent<Button>() : null;
			if (!b || !b.enabled || !b.interactable) return false;
			try { b.onClick.Invoke(); }
			catch (Exception e) { Debug.LogException(e); }
			return true;
		}
	}
}
