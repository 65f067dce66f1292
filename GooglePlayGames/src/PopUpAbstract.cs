/// <summary>
/// Base of every pop-up. A pop-up described by a subclass gives, in SetPopUpSettings, the window
/// to open (popUpName), the kind of screen, the parameters the window gets and how it comes in.
/// The window classes derive from it through PopUpGOAbstract, so a window stands where a pop-up
/// is expected (OnYes handlers, casts of opened pop-ups).
/// </summary>
public abstract class PopUpAbstract : BaseMonoBehaviour
{
	protected string popUpName;
	protected ScreenType screenType;
	protected object[] parameterObjects;
	protected Tweener.TweenStyle tweenInStyle;
	protected bool StartCoroutineSynchronously;
	protected PopUpGOAbstract popUp;
	protected PopUpWidget popUpWidget = new PopUpWidget();

	protected PopUpAbstract()
	{
	}

	/// <summary>
	/// The tracking id is taken as callers pass it; nothing reads it.
	/// </summary>
	protected PopUpAbstract(string popUpName, string trackingId)
	{
		this.popUpName = popUpName;
	}

	protected virtual void SetPopUpSettings()
	{
	}

	/// <summary>
	/// Opens, through GuiManager, the window that SetPopUpSettings names, with its parameters.
	/// </summary>
	internal PopUpGOAbstract OpenPopUpWindow()
	{
		SetPopUpSettings();
		popUp = GuiManager.InitializeAndOpenPopUp(System.Type.GetType(popUpName), false, false, parameterObjects);
		return popUp;
	}

	/// <summary>
	/// Shows the displayer's popup alongside this one.
	/// </summary>
	public void AddToStateContext(CustomPopupDisplayer displayer)
	{
		displayer.Display();
	}
}
