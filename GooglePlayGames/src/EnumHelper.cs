using System.ComponentModel;

/// <summary>
/// Helpers for enum values.
/// </summary>
public static class EnumHelper
{
	/// <summary>
	/// The value's Description attribute, or its name when it has none.
	/// </summary>
	public static string GetDescription(System.Enum value)
	{
		DescriptionAttribute attribute = (DescriptionAttribute)System.Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionAttribute));
		return attribute == null ? value.ToString() : attribute.Description;
	}
}
