/// <summary>
/// The events popup's window opens on the event category last picked.
/// </summary>
public partial class EventsPopup
{
	private void CategorySelected(string category)
	{
		parameterObjects = new object[] { category };
	}
}
