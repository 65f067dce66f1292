/*
 * A JSON object node backed by a dictionary from key to child node. A missing key or an
 * out-of-range index returns a new JSONMissing instead of throwing, and setters ignore a null key
 * or a bad index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SimpleJSON
{
	public partial class JSONClass : JSONNode, IEnumerable
	{
		private Dictionary<string, JSONNode> m_Dict;

		public JSONClass()
		{
			m_Dict = new Dictionary<string, JSONNode>();
		}

		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode node;
				if (aKey != null && m_Dict.TryGetValue(aKey, out node))
					return node;
				return new JSONMissing();
			}
			set
			{
				if (aKey == null)
					return;
				m_Dict[aKey] = value;
			}
		}

		public override JSONNode this[int aIndex]
		{
			get
			{
				if (aIndex < 0 || aIndex >= m_Dict.Count)
					return new JSONMissing();
				// Index order follows the dictionary's enumeration order, and ElementAt walks it
				// from the start, so each indexed access costs time linear in the count.
				return m_Dict.ElementAt(aIndex).Value;
			}
			set
			{
				if (aIndex < 0 || aIndex >= m_Dict.Count)
					return;
				string key = m_Dict.ElementAt(aIndex).Key;
				m_Dict[key] = value;
			}
		}

		public override void Add(string aKey, JSONNode aItem)
		{
			if (aKey == null)
				aKey = string.Empty;
			m_Dict[aKey] = aItem;
		}

		public override void Serialize(BinaryWriter aWriter)
		{
			aWriter.Write(m_Dict.Count);
			foreach (KeyValuePair<string, JSONNode> pair in m_Dict)
			{
				aWriter.Write(pair.Key);
				pair.Value.Serialize(aWriter);
			}
		}
	}
}
