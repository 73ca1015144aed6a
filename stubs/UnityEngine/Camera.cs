// Stand-in for the Unity engine (host, not rebuilt): Camera (orthographic mapping on a 1080 x 1920 screen), Screen.
namespace UnityEngine
{
	public enum DepthTextureMode { None = 0, Depth = 1 }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public DepthTextureMode depthTextureMode;

		// The first enabled camera tagged MainCamera on an active scene object.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Stubs.Engine.SceneObjects)
				{
					if (!go || !go.activeInHierarchy || go.tag != "MainCamera") continue;
					Camera c = go.GetComponent<Camera>();
					if (c && c.enabled) return c;
				}
				return null;
			}
		}

		float Scale => orthographicSize / (Screen.height / 2f);

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (s.x - Screen.width / 2f) * Scale, p.y + (s.y - Screen.height / 2f) * Scale, s.z + p.z);
		}
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
		public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
	}

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
		public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
	}
}
