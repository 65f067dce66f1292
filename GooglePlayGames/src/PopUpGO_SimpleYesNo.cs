global using PopUp_SimpleYesNo = PopUpGO_SimpleYesNo;
using System;
using UnityEngine;

public class PopUpGO_SimpleYesNo : PopUpGOAbstract
{
	public TextMeshPlus titleText;
	public TextMeshPlus bodyText;
    public GameObject backShadow;
	[SerializeField] protected F_Button yesButton;
	[SerializeField] protected F_Button noButton;

	public event Action<PopUpAbstract> OnYes;

	/// <summary>
	/// Wires the yes and no buttons; a YesNoPopupVO as the first parameter gives the header and
	/// the text.
	/// </summary>
	public override void CreatePopUpWindow (params object[] parameters)
    {
		base.CreatePopUpWindow(parameters);
		YesNoPopupVO popupData = parameters.Length > 0 ? parameters[0] as YesNoPopupVO : null;
		if (popupData != null)
		{
			titleText.text = popupData.HeaderText;
			bodyText.text = popupData.SubText;
		}
		SetupButtons();
	}

	/// <summary>
	/// Title and body are localisation keys; the button texts label the buttons. lockButtons is
	/// taken as callers pass it; nothing reads it.
	/// </summary>
	public void SetPopupData(string yesText, string titleKey, string bodyKey, string noText, bool lockButtons)
	{
		titleText.SetLocalizedText(titleKey);
		bodyText.SetLocalizedText(bodyKey);
		yesButton.SetButtonLabel(yesText);
		noButton.SetButtonLabel(noText);
		SetupButtons();
	}

	protected void SetupButtons()
	{
		yesButton.OnClick += OnYesButton;
		noButton.OnClick += OnNoButton;
	}

	/// <summary>
	/// Wires only the no button, shown or hidden; the subclass handles yes itself.
	/// </summary>
	protected void SetupCall(bool showNoButton)
	{
		noButton.gameObject.SetActive(showNoButton);
		noButton.OnClick += OnNoButton;
	}

	/// <summary>
	/// Yes tells the OnYes handlers, then exits as OK; no exits as CANCEL.
	/// </summary>
	protected void OnYesButton(F_Button button)
	{
		if (OnYes != null)
		{
			OnYes(this);
		}
		YesButtonCallback();
	}

	protected void OnNoButton(F_Button button)
	{
		NoButtonCallback();
	}

	/// <summary>
	/// Buys through the PurchaseButton on the clicked button's object.
	/// </summary>
	protected void PurchaseButtonOnClick(F_Button button)
	{
		button.GetComponent<PurchaseButton>().Purchase();
	}

	protected void CloseYesNoPopUpWindow()
	{
		Exit();
	}
	
	/// <summary>
	/// Forwards exit parameters unchanged; Upsell overrides this with the same behaviour.
	/// </summary>
	protected override void ExitPanel(string[] parameters)
	{
        if (_exitCallback != null)
		{
			_exitCallback(parameters);
		}
	}	
}
