// Stand-in for the Unity engine (host, not rebuilt): WWW/WWWForm; every request is answered at once, in process, by Stubs.GameServer (nothing reaches a real host).
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace UnityEngine
{
	// Done once constructed.
	public class WWW
	{
		public string text { get; private set; } = "";
		public string error { get; private set; }

		WWW() { }
		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			text = Stubs.GameServer.Handle(url, form?.fields, out string err) ?? "";
			error = err;
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW { error = "not found" };
	}

	public class WWWForm
	{
		// Stand-in: the fields in the order they were added.
		public readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
		public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value))));
	}
}
