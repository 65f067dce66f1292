using System;

/// <summary>
/// The event category and sport picked in the events screen's filters; a change of category is
/// announced to OnCategorySelectedChanged.
/// </summary>
public static class EventCategoryViewController
{
	public static event Action<string> OnCategorySelectedChanged;

	private static string currentCategorySelected;

	public static string CurrentSportSelected;

	public static string CurrentCategorySelected
	{
		get { return currentCategorySelected; }
		set
		{
			currentCategorySelected = value;
			if (OnCategorySelectedChanged != null)
			{
				OnCategorySelectedChanged(value);
			}
		}
	}
}
