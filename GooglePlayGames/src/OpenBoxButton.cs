using System.Collections.Generic;

/// <summary>
/// A button that opens a mystery box of one currency. Every such button is listed while it
/// exists; opening clicks it.
/// </summary>
public class OpenBoxButton : BaseMonoBehaviour
{
	public static List<F_Button> Buttons = new List<F_Button>();

	public StoreConstants.Currency Currency;

	protected override void Awake()
	{
		base.Awake();
		Buttons.Add(GetComponent<F_Button>());
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		Buttons.Remove(GetComponent<F_Button>());
	}

	public void Open()
	{
		GetComponent<F_Button>().Click();
	}
}
