// Stand-in for SimpleJSON (outside code, no package here): a small replacement that hands the
// parsing on to System.Text.Json. Only what the game calls.
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public static class JSON
    {
        /// <summary>
        /// Text that is not JSON gives a missing node, so callers see Value "" and take their error path.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            try
            {
                return new JSONNode(JsonNode.Parse(aJSON));
            }
            catch (System.Exception)
            {
                return new JSONNode(null);
            }
        }
    }

    /// <summary>
    /// Wraps a System.Text.Json node; a missing key or index (or JSON null) wraps nothing and
    /// compares equal to null.
    /// </summary>
    public class JSONNode
    {
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private JsonNode _node;

        internal JSONNode(JsonNode node)
        {
            _node = node;
        }

        public JSONNode this[string aKey]
        {
            get
            {
                JsonObject obj = _node as JsonObject;
                JsonNode child;
                if (obj != null && aKey != null && obj.TryGetPropertyValue(aKey, out child))
                {
                    return new JSONNode(child);
                }
                return new JSONNode(null);
            }
        }

        public JSONNode this[int aIndex]
        {
            get
            {
                JsonArray array = _node as JsonArray;
                if (array != null && aIndex >= 0 && aIndex < array.Count)
                {
                    return new JSONNode(array[aIndex]);
                }
                return new JSONNode(null);
            }
        }

        public int Count
        {
            get
            {
                if (_node is JsonArray)
                {
                    return ((JsonArray)_node).Count;
                }
                if (_node is JsonObject)
                {
                    return ((JsonObject)_node).Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// A string's text; a number or true/false as its JSON text; an object or array as JSON; "" when missing.
        /// </summary>
        public string Value
        {
            get
            {
                JsonValue value = _node as JsonValue;
                if (value == null)
                {
                    return ToString();
                }
                if (value.GetValueKind() == JsonValueKind.String)
                {
                    return value.GetValue<string>();
                }
                return value.ToJsonString();
            }
        }

        public int AsInt
        {
            get
            {
                double number;
                if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    return (int)number;
                }
                return 0;
            }
        }

        public override string ToString()
        {
            return _node == null ? string.Empty : _node.ToJsonString(_options);
        }

        public static implicit operator string(JSONNode d)
        {
            return IsNull(d) ? null : d.Value;
        }

        public static bool operator ==(JSONNode a, object b)
        {
            JSONNode other = b as JSONNode;
            bool bNull = ReferenceEquals(b, null) || (!ReferenceEquals(other, null) && other._node == null);
            if (IsNull(a) || bNull)
            {
                return IsNull(a) && bNull;
            }
            return ReferenceEquals(a, b) || (!ReferenceEquals(other, null) && ReferenceEquals(a._node, other._node));
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }

        private static bool IsNull(JSONNode node)
        {
            return ReferenceEquals(node, null) || node._node == null;
        }
    }
}
