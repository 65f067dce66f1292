/// <summary>
/// Helpers for object names.
/// </summary>
public static class ObjectNameExtensions
{
	/// <summary>
	/// The name with the number in place of the digits it ends in, or after it when it ends in
	/// none: "Rock7" with 3 gives "Rock3", "Rock" gives "Rock3".
	/// </summary>
	public static string SetNumberFromName(this string name, int number)
	{
		return name.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') + number;
	}
}
