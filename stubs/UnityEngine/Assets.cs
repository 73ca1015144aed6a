// Stand-in for the Unity engine (host, not rebuilt): textures, sprites and the renderer-side components, kept as plain data (nothing is drawn).
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		public void Apply() { }
		public void ReadPixels(Rect source, int destX, int destY) { }

		// A valid PNG of this size, every pixel transparent.
		public byte[] EncodeToPNG()
		{
			var ms = new MemoryStream();
			ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new byte[13];
			BE(ihdr, 0, (uint)width); BE(ihdr, 4, (uint)height);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(ms, "IHDR", ihdr);
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				var row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++) z.Write(row);
			}
			Chunk(ms, "IDAT", raw.ToArray());
			Chunk(ms, "IEND", new byte[0]);
			return ms.ToArray();
		}

		// Takes the size of a PNG; other data is refused as Unity does.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[0] != 137 || Encoding.ASCII.GetString(data, 12, 4) != "IHDR") return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}

		static void BE(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			BE(head, 0, (uint)data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head);
			s.Write(data);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			var c = new byte[4];
			BE(c, 0, ~crc);
			s.Write(c);
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;
	}

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset() : this("") { }
		public TextAsset(string text) { this.text = text; }
	}

	public class AssetBundle : Object
	{
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[2];
		public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
		public Vector3 GetPosition(int index) => positions[index];
		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= positions.Length) Debug.LogError("SetPosition index out of bounds!");
			else positions[index] = position;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position, velocity;
			public float startLifetime, remainingLifetime, startSize;
		}

		// As Unity's: a view whose setters write through to the system.
		public struct MainModule
		{
			readonly ParticleSystem ps;
			internal MainModule(ParticleSystem ps) { this.ps = ps; }
			public int maxParticles { get => ps.maxParticles; set => ps.maxParticles = value; }
			public bool loop { get => ps.loop; set => ps.loop = value; }
			public float duration { get => ps.duration; set => ps.duration = value; }
			public bool playOnAwake { get => ps.playOnAwake; set => ps.playOnAwake = value; }
		}

		int maxParticles = 1000;
		bool loop = true, playOnAwake = true, playing, started;
		float duration = 5;
		public MainModule main => new MainModule(this);
		public float startSpeed = 5, startSize = 1, startLifetime = 5;
		public Color startColor = Color.white;
		// No particles are simulated: a system plays from the start when playOnAwake, until stopped.
		public bool isPlaying => started ? playing : playOnAwake;
		public bool isStopped => !isPlaying;
		public void Play() => Play(true);
		public void Play(bool withChildren) { started = playing = true; }
		public void Stop() => Stop(true);
		public void Stop(bool withChildren) { started = true; playing = false; }
		public void Clear(bool withChildren = true) { }
		public int GetParticles(Particle[] particles) => 0;
		public void SetParticles(Particle[] particles, int size) { }
	}

	public class GUISkin : Object { }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}
}
