/// <summary>
/// The kinds of value a localizable text is built from, and one field of such a text.
/// </summary>
public class LocalizableObject
{
	public enum LocalizedObject
	{
		LEADERBOARD,
		NUMBER
	}

	/// <summary>
	/// A value and its kind: a NUMBER is shown as it is, any other kind is looked up as a term.
	/// </summary>
	public class ConstructorField
	{
		public string value;
		public LocalizedObject type;

		public ConstructorField(string value, LocalizedObject type)
		{
			this.value = value;
			this.type = type;
		}
	}
}
