/*
 * Holds a JSON array's items in a list in the order they were added. An index outside the list
 * reads as a JSONMissing instead of throwing. The array writes itself either as JSON text or as a
 * count followed by each item's own binary form.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SimpleJSON
{
	public class JSONArray : JSONNode
	{
		private List<JSONNode> m_List = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			get
			{
				// Out-of-range reads, such as -1, or 0 on an empty array, return a fresh
				// JSONMissing.
				if (aIndex < 0 || aIndex >= m_List.Count)
					return new JSONMissing();
				return m_List[aIndex];
			}
		}

		public int Count
		{
			get { return m_List.Count; }
		}

		public List<JSONNode> linqList
		{
			// A copy each call, so editing the returned list leaves the array unchanged.
			get { return new List<JSONNode>(m_List); }
		}

		// The key is ignored: an array only appends.
		public override void Add(string aKey, JSONNode aItem)
		{
			m_List.Add(aItem);
		}

		public override IEnumerator GetEnumerator()
		{
			return m_List.GetEnumerator();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("[");
			for (int i = 0; i < m_List.Count; i++)
				sb.Append(i > 0 ? "," : string.Empty).Append(m_List[i].ToString());
			return sb.Append(']').ToString();
		}

		public override void Serialize(BinaryWriter aWriter)
		{
			// The count goes first so the items that follow can be counted back out.
			aWriter.Write(m_List.Count);
			foreach (JSONNode node in m_List)
				node.Serialize(aWriter);
		}
	}
}
