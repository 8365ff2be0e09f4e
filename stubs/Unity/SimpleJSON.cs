// Stand-in for the SimpleJSON asset (not the asset itself): JSON.Parse hands the parsing to
// System.Text.Json; a JSONNode converts to string and numbers, compares with strings and numbers by
// value, and prints as its JSON text. A missing key or index gives a null node.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            using JsonDocument document = JsonDocument.Parse(aJSON);
            return JSONNode.From(document.RootElement);
        }
    }

    public class JSONNode
    {
        private static readonly JSONNode Missing = new JSONNode(JsonValueKind.Null, null, "null");

        private readonly JsonValueKind kind;
        private readonly string value;
        private readonly string json;
        private readonly List<JSONNode> items = new List<JSONNode>();
        private readonly Dictionary<string, JSONNode> fields = new Dictionary<string, JSONNode>();

        private JSONNode(JsonValueKind kind, string value, string json)
        {
            this.kind = kind;
            this.value = value;
            this.json = json;
        }

        internal static JSONNode From(JsonElement element)
        {
            var node = new JSONNode(element.ValueKind, element.ValueKind switch
            {
                JsonValueKind.String => element.GetString(),
                JsonValueKind.Number => element.GetRawText(),
                JsonValueKind.True => "true",
                JsonValueKind.False => "false",
                _ => null,
            }, element.GetRawText());
            if (element.ValueKind == JsonValueKind.Array)
                node.items.AddRange(element.EnumerateArray().Select(From));
            else if (element.ValueKind == JsonValueKind.Object)
                foreach (JsonProperty property in element.EnumerateObject())
                    node.fields[property.Name] = From(property.Value);
            return node;
        }

        /// <summary>
        /// These indexers only read. In SimpleJSON they can also set values, and a missing key
        /// there gives a lazy node that adds the key once something is assigned to it.
        /// </summary>
        public JSONNode this[string aKey] => fields.TryGetValue(aKey, out JSONNode node) ? node : Missing;
        public JSONNode this[int aIndex] => aIndex >= 0 && aIndex < items.Count ? items[aIndex] : Missing;
        public int Count => kind == JsonValueKind.Object ? fields.Count : items.Count;
        public string Value => value;

        private double AsDouble => double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : value == "true" ? 1 : 0;
        private long AsLong => long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out long number) ? number : (long)AsDouble;

        public static implicit operator string(JSONNode d) => d?.value;
        public static implicit operator int(JSONNode d) => (int)d.AsLong;
        public static implicit operator long(JSONNode d) => d.AsLong;
        public static implicit operator float(JSONNode d) => (float)d.AsDouble;

        public static bool operator ==(JSONNode a, object b)
        {
            if (ReferenceEquals(a, b))
                return true;
            bool aIsNull = a is null || a.kind == JsonValueKind.Null;
            return b switch
            {
                null => aIsNull,
                JSONNode other => aIsNull ? other.kind == JsonValueKind.Null : !(other.kind == JsonValueKind.Null) && a.json == other.json,
                string text => !aIsNull && a.value == text,
                int or long or float or double => !aIsNull && double.TryParse(a.value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)
                    && number == System.Convert.ToDouble(b, CultureInfo.InvariantCulture),
                _ => false,
            };
        }

        public static bool operator !=(JSONNode a, object b) => !(a == b);

        public override bool Equals(object obj) => this == obj;
        public override int GetHashCode() => json.GetHashCode();

        /// <summary>The value's JSON text: a number as written, a string in quotes.</summary>
        public override string ToString() => json;
    }
}
