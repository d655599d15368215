// Stand-in for the GameSparks SDK's data classes (GSData, GSRequestData, GSObject, GSEnumerable): JSON values in a dictionary.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace GameSparks.Core
{
	public class GSData
	{
		internal readonly IDictionary<string, object> data;

		protected GSData() : this(new Dictionary<string, object>())
		{
		}

		public GSData(IDictionary<string, object> data)
		{
			this.data = data ?? new Dictionary<string, object>();
		}

		public GSData(GSData other) : this(other?.data)
		{
		}

		object Get(string key)
		{
			object v;
			return key != null && data.TryGetValue(key, out v) ? v : null;
		}

		public bool ContainsKey(string key) => data.ContainsKey(key);
		public string GetString(string key) => Get(key) is IConvertible c ? c.ToString(CultureInfo.InvariantCulture) : null;
		public long? GetNumber(string key) => Get(key) switch { long l => l, double d => (long)d, _ => null };
		public int? GetInt(string key) => (int?)GetNumber(key);
		public double? GetDouble(string key) => Get(key) switch { long l => l, double d => d, _ => null };
		public float? GetFloat(string key) => (float?)GetDouble(key);
		public GSData GetObject(string key) => Get(key) is IDictionary<string, object> d ? new GSData(d) : null;
		public List<object> GetObjectList(string key) => Get(key) as List<object>;
		public string JSON => GSJson.Write(data);
		public override string ToString() => JSON;
	}

	public class GSRequestData : GSData
	{
		public GSRequestData()
		{
		}

		internal GSRequestData(IDictionary<string, object> data) : base(data)
		{
		}

		public GSRequestData Add(string key, object value)
		{
			data[key] = value;
			return this;
		}

		public GSRequestData AddString(string key, string value) => Add(key, value);
		public GSRequestData AddNumber(string key, long value) => Add(key, value);
		public GSRequestData AddBoolean(string key, bool value) => Add(key, value);
		public GSRequestData AddObject(string key, GSData value) => Add(key, value);
		public GSRequestData AddStringList(string key, List<string> value) => Add(key, value);
	}

	public class GSObject : GSRequestData
	{
		public GSObject(string type)
		{
			Add("@class", "." + type);
		}

		internal GSObject(IDictionary<string, object> data) : base(data)
		{
		}
	}

	// List elements are the raw JSON objects (IDictionary, as the game's code casts them); each is wrapped here.
	public class GSEnumerable<T> : IEnumerable<T>
	{
		readonly IEnumerable<T> items;

		public GSEnumerable(List<object> list, Func<GSData, T> make)
		{
			items = (list ?? new List<object>()).Select(o => make(o as GSData ?? new GSData((IDictionary<string, object>)o)));
		}

		public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	// JSON text <-> values: objects as Dictionary<string, object>, arrays as List<object>, numbers as long or double.
	static class GSJson
	{
		static readonly JsonWriterOptions options = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static object Parse(string json)
		{
			using (var doc = JsonDocument.Parse(json))
				return Read(doc.RootElement);
		}

		static object Read(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					return e.EnumerateObject().ToDictionary(p => p.Name, p => Read(p.Value));
				case JsonValueKind.Array:
					return e.EnumerateArray().Select(Read).ToList();
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					return e.TryGetInt64(out long l) ? l : (object)e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}

		public static string Write(object value)
		{
			var stream = new MemoryStream();
			using (var w = new Utf8JsonWriter(stream, options))
				Write(w, value);
			return Encoding.UTF8.GetString(stream.ToArray());
		}

		static void Write(Utf8JsonWriter w, object v)
		{
			switch (v)
			{
				case null:
					w.WriteNullValue();
					break;
				case string s:
					w.WriteStringValue(s);
					break;
				case GSData g:
					Write(w, g.data);
					break;
				case IDictionary<string, object> d:
					w.WriteStartObject();
					foreach (var p in d)
					{
						w.WritePropertyName(p.Key);
						Write(w, p.Value);
					}
					w.WriteEndObject();
					break;
				case IEnumerable list:
					w.WriteStartArray();
					foreach (object x in list)
						Write(w, x);
					w.WriteEndArray();
					break;
				default:
					JsonSerializer.Serialize(w, v, v.GetType());
					break;
			}
		}
	}
}
