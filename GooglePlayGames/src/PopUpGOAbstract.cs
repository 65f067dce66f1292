using System;
using UnityEngine;

/// <summary>
/// A pop-up window on its own GameObject. GuiManager opens it: it hands CreatePopUpWindow the
/// parameters and sets the exit callback, which closes the window. ExitPanel reports the answer
/// (an ExitButtonResult name first) to that callback; subclasses that override it forward the
/// same way. The window's close button exits it.
/// </summary>
public abstract class PopUpGOAbstract : PopUpAbstract
{
	protected internal Action<string[]> _exitCallback;
	protected object[] parameters;
	protected string[] closePopupParms;
	protected bool isPoppingUp;

	/// <summary>
	/// True until the window has been destroyed.
	/// </summary>
	public bool IsProcessingResult
	{
		get { return gameObject != null; }
	}

	public virtual void CreatePopUpWindow(params object[] parameters)
	{
	}

	/// <summary>
	/// The window's child named DashConstants.CLOSE_BUTTON, where it has one, leaves it through Exit;
	/// a window opened with no exit callback is closed too, as DestroyPopWindow closes it.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		Transform closeButton = transform.Find(DashConstants.CLOSE_BUTTON);
		if (closeButton != null)
		{
			closeButton.GetComponent<F_Button>().OnClick = delegate(F_Button button)
			{
				Exit();
				if (_exitCallback == null)
				{
					GuiManager.Instance.Close(this);
				}
			};
		}
	}

	/// <summary>
	/// Keeps the parameters the window was, or is to be, built from.
	/// </summary>
	public void SetData(params object[] parameters)
	{
		this.parameters = parameters;
	}

	protected virtual void ExitPanel(string[] parameters)
	{
		if (_exitCallback != null)
		{
			_exitCallback(parameters);
		}
	}

	/// <summary>
	/// Leaves without an answer, as BACK.
	/// </summary>
	protected void Exit()
	{
		ExitPanel(new string[] { ExitButtonResult.BACK.ToString() });
	}

	protected void ClosePopUpWindow()
	{
		Exit();
	}

	protected void YesButtonCallback()
	{
		ExitPanel(new string[] { ExitButtonResult.OK.ToString() });
	}

	protected void NoButtonCallback()
	{
		ExitPanel(new string[] { ExitButtonResult.CANCEL.ToString() });
	}

	/// <summary>
	/// Exits as OK when accepted, as BACK otherwise, then closes the window even when no callback
	/// was set or the subclass's ExitPanel does not call it.
	/// </summary>
	protected void DestroyPopWindow(bool accepted)
	{
		ExitPanel(new string[] { (accepted ? ExitButtonResult.OK : ExitButtonResult.BACK).ToString() });
		GuiManager.Instance.Close(this);
	}

	/// <summary>
	/// Removes the component of that class name from the window before it goes.
	/// </summary>
	protected void RemoveComponentsForDestory(string componentName)
	{
		Destroy(GetComponent(componentName));
	}
}
