// Stand-in for the GameSparks SDK's data classes (GSData, GSRequestData, GSObject, GSEnumerable): JSON values in a dictionary.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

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
	// JSON goes through the MiniJSON stand-in; GSData values inside are written as their objects.
	static class GSJson
	{
		public static object Parse(string json) => MiniJSON.Json.Deserialize(json);

		public static string Write(object value) => MiniJSON.Json.Serialize(Plain(value));

		static object Plain(object v)
		{
			if (v is GSData g)
				return Plain(g.data);
			if (v is IDictionary<string, object> d)
				return d.ToDictionary(p => p.Key, p => Plain(p.Value));
			if (v is IList list)
				return list.Cast<object>().Select(Plain).ToList();
			return v;
		}
	}
}
