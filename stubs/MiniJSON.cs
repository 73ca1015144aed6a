// Replacement for MiniJSON (the JSON helper shipped with ShareSDK; outside code, rebuilt small): jsonEncode.
using System;
using System.Collections;
using System.Globalization;
using System.Text;

public static class MiniJSON
{
	// The JSON of dictionaries/Hashtables, lists, strings, numbers, bools and null; anything else as its string.
	public static string jsonEncode(object json)
	{
		StringBuilder b = new StringBuilder();
		Encode(json, b);
		return b.ToString();
	}

	static void Encode(object o, StringBuilder b)
	{
		if (o == null) b.Append("null");
		else if (o is bool) b.Append((bool)o ? "true" : "false");
		else if (o is string || o is char) Quote(o.ToString(), b);
		else if (o is IDictionary)
		{
			b.Append('{');
			string sep = "";
			foreach (DictionaryEntry e in (IDictionary)o)
			{
				b.Append(sep);
				Quote(e.Key.ToString(), b);
				b.Append(':');
				Encode(e.Value, b);
				sep = ",";
			}
			b.Append('}');
		}
		else if (o is IEnumerable)
		{
			b.Append('[');
			string sep = "";
			foreach (object v in (IEnumerable)o)
			{
				b.Append(sep);
				Encode(v, b);
				sep = ",";
			}
			b.Append(']');
		}
		else if (o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint || o is long || o is ulong || o is float || o is double || o is decimal)
			b.Append(Convert.ToString(o, CultureInfo.InvariantCulture));
		else Quote(o.ToString(), b);
	}

	static void Quote(string s, StringBuilder b)
	{
		b.Append('"');
		foreach (char c in s)
		{
			switch (c)
			{
				case '"': b.Append("\\\""); break;
				case '\\': b.Append("\\\\"); break;
				case '\b': b.Append("\\b"); break;
				case '\f': b.Append("\\f"); break;
				case '\n': b.Append("\\n"); break;
				case '\r': b.Append("\\r"); break;
				case '\t': b.Append("\\t"); break;
				default:
					if (c < 32 || c > 126) b.Append("\\u").Append(((int)c).ToString("x4"));
					else b.Append(c);
					break;
			}
		}
		b.Append('"');
	}
}
