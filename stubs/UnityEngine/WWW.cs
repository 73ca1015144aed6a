// Stand-in for the Unity engine (host, not rebuilt): WWW/WWWForm; every request is answered at once, in process, by Stubs.GameServer (nothing reaches a real host).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		public string url { get; }
		public string text { get; private set; } = "";
		public string error { get; private set; }
		public byte[] bytes => Encoding.UTF8.GetBytes(text);
		public bool isDone => true;

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			text = Stubs.GameServer.Handle(url, form?.fields, out string err) ?? "";
			error = err;
		}
		WWW(string url, string error) { this.url = url; this.error = error; }

		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url, "not found");
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
		public void Dispose() { }
	}

	public class WWWForm
	{
		// Stand-in: the fields in the order they were added.
		public readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
		public Dictionary<string, string> headers => new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" };
		public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value))));
	}
}
