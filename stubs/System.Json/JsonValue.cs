// Replacement for System.Json (Mono's JSON API, which the package registry does not serve),
// written on System.Text.Json with only the members the app calls.
using System.Collections;
using System.Globalization;
using System.Linq;
using Nodes = System.Text.Json.Nodes;

namespace System.Json
{
	public class JsonValue : IEnumerable
	{
		readonly Nodes.JsonNode node;

		internal JsonValue(Nodes.JsonNode node)
		{
			this.node = node;
		}

		public static JsonValue Parse(string jsonString)
		{
			return Wrap(Nodes.JsonNode.Parse(jsonString));
		}

		static JsonValue Wrap(Nodes.JsonNode node)
		{
			if (node == null)
				return null;
			return node is Nodes.JsonObject ? new JsonObject(node) : new JsonValue(node);
		}

		public int Count
		{
			get
			{
				if (node is Nodes.JsonArray)
					return ((Nodes.JsonArray)node).Count;
				if (node is Nodes.JsonObject)
					return ((Nodes.JsonObject)node).Count;
				throw new InvalidOperationException();
			}
		}

		public JsonValue this[int index]
		{
			get { return Wrap(((Nodes.JsonArray)node)[index]); }
		}

		public JsonValue this[string key]
		{
			get
			{
				Nodes.JsonNode child;
				if (!((Nodes.JsonObject)node).TryGetPropertyValue(key, out child))
					throw new Collections.Generic.KeyNotFoundException(key);
				return Wrap(child);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return ((Nodes.JsonArray)node).Select(Wrap).GetEnumerator();
		}

		//the primitive's text: a string's own characters, a number's invariant digits
		string Text()
		{
			var primitive = (Nodes.JsonValue)node;
			string s;
			return primitive.TryGetValue(out s) ? s : node.ToJsonString();
		}

		public override string ToString()
		{
			return node.ToJsonString();
		}

		public static explicit operator string(JsonValue value)
		{
			return value == null ? null : value.Text();
		}

		public static explicit operator int(JsonValue value)
		{
			return Convert.ToInt32(double.Parse(value.Text(), CultureInfo.InvariantCulture));
		}

		public static explicit operator float(JsonValue value)
		{
			return float.Parse(value.Text(), CultureInfo.InvariantCulture);
		}

		public static explicit operator double(JsonValue value)
		{
			return double.Parse(value.Text(), CultureInfo.InvariantCulture);
		}
	}

	public class JsonObject : JsonValue
	{
		internal JsonObject(Nodes.JsonNode node) : base(node)
		{
		}
	}
}
