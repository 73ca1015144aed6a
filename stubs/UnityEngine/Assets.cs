// Stand-in for the Unity engine (host, not rebuilt): textures, sprites and the renderer-side components, kept as plain data (nothing is drawn).
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32 = 5 }

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// The format and mipChain arguments are ignored here.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		public void Apply() { }
		/// <summary>
		/// Copies nothing, unlike Unity, which reads pixels from the active render target into this
		/// texture; this texture holds no pixels at all.
		/// </summary>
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
			// Only the PNG header is checked and only its size is kept. JPEG data, which Unity's
			// LoadImage decodes, is refused here.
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
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer { }

	// Draws nothing, as every renderer here.
	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 position) { }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	// No particles are simulated and nothing stops a system: it plays from the start (as with playOnAwake).
	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position;
		}

		public struct MainModule
		{
			public int maxParticles => 1000;
		}

		public MainModule main => default;
		public float startSpeed = 5;
		public bool isPlaying => true;
		public bool isStopped => !isPlaying;
		public void Play(bool withChildren) { }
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
