// Stand-in for the Unity engine (host, not rebuilt): Application (folders from Stubs.Engine, scene loads through SceneManager) and SystemInfo.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, LinuxPlayer = 13 }

	public static class Application
	{
		public static string persistentDataPath => Stubs.Engine.DataPath;
		public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Data");
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		// Frames are run by the host: nothing reads it.
		public static int targetFrameRate { set { } }
		public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
		public static string loadedLevelName => SceneManager.GetActiveScene().name;
		public static void LoadLevel(int index) => SceneManager.LoadScene(index);
		public static void Quit() { Stubs.Engine.QuitRequested = true; }

		// No pixels here: the screenshot is a blank PNG of the screen's size.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
	}

	public static class SystemInfo
	{
		static string machineId;
		// Stubs.Engine.DeviceId when set, else the SHA-1 of the machine id: stable per machine.
		public static string deviceUniqueIdentifier => Stubs.Engine.DeviceId ?? (machineId ??= MachineId());

		static string MachineId()
		{
			string id;
			try { id = File.ReadAllText("/etc/machine-id").Trim(); }
			catch (Exception) { id = ""; }
			if (id == "") id = Environment.MachineName + Environment.UserName;
			return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(id))).ToLowerInvariant();
		}
	}
}
