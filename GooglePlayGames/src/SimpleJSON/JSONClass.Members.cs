/*
 * Enumerates and copies JSONClass's key/value pairs from m_Dict, and writes them as JSON object
 * text with quoted, escaped keys.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
	public partial class JSONClass
	{
		public List<KeyValuePair<string, JSONNode>> linqAll
		{
			get { return new List<KeyValuePair<string, JSONNode>>(m_Dict); }
		}

		// Yields KeyValuePair<string, JSONNode> in key order.
		public override IEnumerator GetEnumerator()
		{
			return m_Dict.GetEnumerator();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			foreach (KeyValuePair<string, JSONNode> pair in m_Dict)
				sb.Append(sb.Length > 1 ? "," : string.Empty).Append(Quote(pair.Key)).Append(':').Append(pair.Value.ToString());
			return sb.Append('}').ToString();
		}
	}
}
