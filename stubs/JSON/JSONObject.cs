// Stand-in for the JSON library the game uses: a JSON node over System.Text.Json.
using System.Text.Json.Nodes;

public class JSONObject
{
	private JsonNode m_node;

	/// <summary>Parses JSON text; text that is not JSON throws.</summary>
	public JSONObject(string text) { m_node = JsonNode.Parse(text); }
	private JSONObject(JsonNode node) { m_node = node; }

	/// <summary>A field of this object; null when absent or null.</summary>
	public JSONObject GetField(string name)
	{
		JsonObject o = m_node as JsonObject;
		JsonNode n;
		return o != null && o.TryGetPropertyValue(name, out n) && n != null ? new JSONObject(n) : null;
	}

	/// <summary>An element of this array (past its end throws).</summary>
	public JSONObject this[int index] { get { return new JSONObject(m_node.AsArray()[index]); } }

	/// <summary>The number of elements of this array.</summary>
	public int Count { get { return m_node.AsArray().Count; } }

	public int i { get { return m_node.GetValue<int>(); } }
	public string str { get { return m_node.GetValue<string>(); } }
}
