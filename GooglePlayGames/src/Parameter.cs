namespace uSuite
{
	/// <summary>
	/// A named value for a localizable text, with its kind.
	/// </summary>
	public class Parameter
	{
		public string name;
		public object value;
		public LocalizableObject.LocalizedObject type;

		public Parameter(string name, object value, LocalizableObject.LocalizedObject type)
		{
			this.name = name;
			this.value = value;
			this.type = type;
		}
	}
}
