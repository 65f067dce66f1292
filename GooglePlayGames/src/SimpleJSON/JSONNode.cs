/*
 * Base of the JSON tree. The base indexers, Value, Add and GetEnumerator answer with a
 * JSONMissing, empty text, a no-op or nothing, so reads on the wrong kind of node don't throw. The
 * typed getters parse Value with the invariant culture and fall back to 0. Parse is a recursive
 * descent reader: ParseValue builds containers and scalars, ParseString decodes escapes, and
 * Expect and SkipSpace move the shared position forward. Errors are FormatExceptions that carry
 * that position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace SimpleJSON
{
	public abstract class JSONNode
	{
		public virtual JSONNode this[string aKey]
		{
			// On the base, a lookup gives a new JSONMissing, and the setter drops the value.
			get { return new JSONMissing(); }
			set { }
		}

		public virtual JSONNode this[int aIndex]
		{
			get { return new JSONMissing(); }
			set { }
		}

		public virtual string Value
		{
			get { return string.Empty; }
			set { }
		}

		public virtual void Add(string aKey, JSONNode aItem)
		{
		}

		public virtual void Serialize(BinaryWriter aWriter)
		{
		}

		public virtual IEnumerator GetEnumerator()
		{
			yield break;
		}

		public int AsInt
		{
			get
			{
				int result;
				// Text that isn't an integer, such as "1.5" or "", gives 0, the same as a real 0.
				return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
			}
		}

		public float AsFloat
		{
			get
			{
				float result;
				// The invariant culture makes "1.5" parse alike on any device locale; "1,5" fails
				// and gives 0.
				return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0f;
			}
		}

		public double AsDouble
		{
			get
			{
				double result;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0d;
			}
		}

		public bool AsBool
		{
			get
			{
				// Any other non-empty text, such as "1", counts as true.
				bool result;
				return bool.TryParse(Value, out result) ? result : !string.IsNullOrEmpty(Value);
			}
		}

		public virtual JSONArray AsArray
		{
			// Null when this node isn't an array; JSONMissing overrides this to give an empty one.
			get { return this as JSONArray; }
		}

		public virtual JSONClass AsObject
		{
			get { return this as JSONClass; }
		}

		public static implicit operator string(JSONNode aNode)
		{
			return aNode == null ? null : aNode.Value;
		}

		// A missing node compares equal to null, so callers can test for absent keys.
		public static bool operator ==(JSONNode a, object b)
		{
			// "is null" avoids calling this operator again. Worked: a JSONMissing compared with
			// null, or with another JSONMissing, is true; anything else needs the same reference.
			if ((a is null || a is JSONMissing) && (b == null || b is JSONMissing))
				return true;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			// Reference identity, unlike ==, so a JSONMissing is not Equals to null.
			return ReferenceEquals(this, obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return Quote(Value);
		}

		// Fills public fields of each TValue from the object's children, keyed by the converted keys.
		public void ToDictionary<TKey, TValue>(ref Dictionary<TKey, TValue> aDict) where TValue : new()
		{
			// The caller's dictionary is replaced, not filled, so earlier entries are lost; a
			// non-object node leaves it empty.
			aDict = new Dictionary<TKey, TValue>();
			JSONClass obj = AsObject;
			if (obj == null)
				return;
			foreach (KeyValuePair<string, JSONNode> pair in obj)
			{
				object item = new TValue();
				foreach (FieldInfo field in typeof(TValue).GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					// An absent field reads as JSONMissing, which equals null, so that field keeps
					// its default.
					JSONNode child = pair.Value[field.Name];
					if (child != null)
						field.SetValue(item, ConvertText(child.Value, field.FieldType));
				}
				// A key that can't convert makes ConvertText throw; keys that convert to the same
				// value overwrite, so the last wins.
				aDict[(TKey)ConvertText(pair.Key, typeof(TKey))] = (TValue)item;
			}
		}

		private static object ConvertText(string aText, Type aType)
		{
			// Enum names match without regard to case, so "red" finds a member Red.
			if (aType.IsEnum)
				return Enum.Parse(aType, aText, true);
			return Convert.ChangeType(aText, aType, CultureInfo.InvariantCulture);
		}

		internal static string Quote(string aText)
		{
			StringBuilder sb = new StringBuilder("\"");
			// Null text writes as two quote marks.
			foreach (char c in aText ?? string.Empty)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ')
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						else
							sb.Append(c);
						break;
				}
			}
			return sb.Append('"').ToString();
		}

		// Numbers, true, false and null are kept as their JSONData text.
		public static JSONNode Parse(string aJSON)
		{
			int pos = 0;
			JSONNode result = ParseValue(aJSON, ref pos);
			SkipSpace(aJSON, ref pos);
			// Text left after the first value, as in "1 2", is an error rather than ignored.
			if (pos < aJSON.Length)
				throw Error("unexpected text", pos);
			return result;
		}

		private static JSONNode ParseValue(string aJSON, ref int aPos)
		{
			SkipSpace(aJSON, ref aPos);
			if (aPos >= aJSON.Length)
				throw Error("unexpected end", aPos);
			char c = aJSON[aPos];
			if (c == '{' || c == '[')
			{
				JSONNode node = c == '{' ? new JSONClass() : new JSONArray();
				char close = c == '{' ? '}' : ']';
				aPos++;
				SkipSpace(aJSON, ref aPos);
				// An empty {} or [ ] returns here, before the loop that requires a value.
				if (aPos < aJSON.Length && aJSON[aPos] == close)
				{
					aPos++;
					return node;
				}
				while (true)
				{
					string key = null;
					// Only objects read a key and colon; arrays pass a null key, which
					// JSONArray.Add ignores.
					if (close == '}')
					{
						SkipSpace(aJSON, ref aPos);
						if (aPos >= aJSON.Length || aJSON[aPos] != '"')
							throw Error("expected a key", aPos);
						key = ParseString(aJSON, ref aPos);
						Expect(aJSON, ref aPos, ':');
					}
					node.Add(key, ParseValue(aJSON, ref aPos));
					SkipSpace(aJSON, ref aPos);
					// After a comma another value is required, so [1,] fails in ParseValue with
					// "unexpected ']'".
					if (aPos < aJSON.Length && aJSON[aPos] == ',')
					{
						aPos++;
						continue;
					}
					Expect(aJSON, ref aPos, close);
					return node;
				}
			}
			if (c == '"')
				return new JSONData(ParseString(aJSON, ref aPos));
			int start = aPos;
			// Bare text runs up to a delimiter, quote or whitespace; in [12,true] this takes "12",
			// then "true".
			while (aPos < aJSON.Length && ",:]}\" \t\r\n".IndexOf(aJSON[aPos]) < 0)
				aPos++;
			if (aPos == start)
				throw Error("unexpected '" + c + "'", aPos);
			return new JSONData(aJSON.Substring(start, aPos - start));
		}

		private static string ParseString(string aJSON, ref int aPos)
		{
			StringBuilder sb = new StringBuilder();
			// Starts one past the opening quote; on return aPos is one past the closing quote.
			for (aPos++; aPos < aJSON.Length; aPos++)
			{
				char c = aJSON[aPos];
				if (c == '"')
				{
					aPos++;
					return sb.ToString();
				}
				if (c != '\\')
				{
					sb.Append(c);
					continue;
				}
				// A backslash as the last character leaves the loop and throws as unterminated.
				if (++aPos >= aJSON.Length)
					break;
				c = aJSON[aPos];
				switch (c)
				{
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'u':
						int code;
						// Needs four hex digits after the u; aPos + 4 must still be inside the
						// text.
						if (aPos + 4 >= aJSON.Length || !int.TryParse(aJSON.Substring(aPos + 1, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
							throw Error("bad \\u escape", aPos);
						sb.Append((char)code);
						// Moves to the last hex digit so the loop's increment steps past it.
						aPos += 4;
						break;
					default:
						// \" \\ \/ and any other escaped character stand for themselves.
						sb.Append(c);
						break;
				}
			}
			throw Error("unterminated string", aPos);
		}

		private static void Expect(string aJSON, ref int aPos, char aChar)
		{
			SkipSpace(aJSON, ref aPos);
			if (aPos >= aJSON.Length || aJSON[aPos] != aChar)
				throw Error("expected '" + aChar + "'", aPos);
			aPos++;
		}

		private static void SkipSpace(string aJSON, ref int aPos)
		{
			// char.IsWhiteSpace counts any Unicode space, not just space, tab, CR and LF.
			while (aPos < aJSON.Length && char.IsWhiteSpace(aJSON[aPos]))
				aPos++;
		}

		private static FormatException Error(string aMessage, int aPos)
		{
			// The message ends with the index where reading stopped, such as "JSON Parse: expected
			// ':' at 7".
			return new FormatException("JSON Parse: " + aMessage + " at " + aPos);
		}
	}
}
