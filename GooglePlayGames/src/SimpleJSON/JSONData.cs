/*
 * A leaf JSON value kept as text. Numbers are formatted with the invariant culture, so 1.5 is
 * always "1.5" whatever the locale, and booleans become "true" or "false".
 */
using System.Globalization;
using System.IO;

namespace SimpleJSON
{
	public class JSONData : JSONNode
	{
		private string m_Data;

		public JSONData(string aData)
		{
			m_Data = aData;
		}

		public JSONData(float aData)
		{
			m_Data = aData.ToString(CultureInfo.InvariantCulture);
		}

		public JSONData(double aData)
		{
			m_Data = aData.ToString(CultureInfo.InvariantCulture);
		}

		public JSONData(bool aData)
		{
			m_Data = aData ? "true" : "false";
		}

		public JSONData(int aData)
		{
			m_Data = aData.ToString(CultureInfo.InvariantCulture);
		}

		public override string Value
		{
			get
			{
				return m_Data;
			}
			set
			{
				m_Data = value;
			}
		}

		public override void Serialize(BinaryWriter aWriter)
		{
			// A null value is written as an empty string.
			aWriter.Write(m_Data ?? string.Empty);
		}
	}
}
