/// <summary>
/// Facts about the enum T, such as how many values it declares.
/// </summary>
public class EnumExtension<T>
{
	public static readonly EnumExtension<T> instance = new EnumExtension<T>();

	public int getLength()
	{
		return System.Enum.GetValues(typeof(T)).Length;
	}
}
