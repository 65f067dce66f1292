/// <summary>
/// Where a dialog shows; the names are the "slot" values of the dialog definitions.
/// </summary>
public enum DialogSlot
{
	Top
}
