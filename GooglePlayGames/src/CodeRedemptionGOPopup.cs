using UnityEngine;

/// <summary>
/// Pop-up for typing a redemption code on the on-screen keyboard.
/// </summary>
public class CodeRedemptionGOPopup : PopUpGOAbstract
{
	/// <summary>
	/// Public so other classes can show the same failure messages.
	/// </summary>
	public const string LOC_COULD_NOT_REWARD = "om_could_not_reward";
	public const string LOC_ERROR = "om_something_wrong";

	public const int MAX_CHARACTERS = 8;
	
	public string RedemptionCode;
	
	[SerializeField] private TextMeshPlus codeText;
	[SerializeField] private F_Button setFocusButton;
	
	/// <summary>
	/// Unity's TouchScreenKeyboard has no change callbacks. Its text and state have to be polled,
	/// for example each frame in Update.
	/// </summary>
	private TouchScreenKeyboard keyboard;
	
	public CodeRedemptionGOPopup()
	{
	}
	
	/// <summary>
	/// Starts with no code; tapping the code field opens the keyboard.
	/// </summary>
	public override void CreatePopUpWindow(params object[] parameters)
	{
		RedemptionCode = "";
		codeText.text = RedemptionCode;
		setFocusButton.OnClick += SetFocus;
	}
	
	/// <summary>
	/// Shows what is typed, at most MAX_CHARACTERS of it, upper case; the code is submitted once
	/// the keyboard is done.
	/// </summary>
	private void Update()
	{
		if (keyboard == null)
		{
			return;
		}

		string typed = keyboard.text.ToUpper();
		RedemptionCode = typed.Length > MAX_CHARACTERS ? typed.Substring(0, MAX_CHARACTERS) : typed;
		codeText.text = RedemptionCode;

		if (keyboard.done)
		{
			keyboard = null;
			ExitPanel(new string[] { ExitButtonResult.OK.ToString() });
		}
	}
	
	private void SetFocus(F_Button button)
	{
		keyboard = TouchScreenKeyboard.Open(RedemptionCode);
	}
	
	/// <summary>
	/// A submitted code must be MAX_CHARACTERS long: any other is refused with LOC_ERROR and the
	/// popup stays for another try. The shop's catalogue has no code to match one against, so a
	/// code of the right length is answered with LOC_COULD_NOT_REWARD.
	/// </summary>
	protected override void ExitPanel(string[] parameters)
	{
		if (parameters[0] == ExitButtonResult.OK.ToString())
		{
			if (RedemptionCode.Length != MAX_CHARACTERS)
			{
				Utils.CreatePopUp(typeof(PopUp_SimpleOk).Name, LOC_ERROR);
				return;
			}
			Utils.CreatePopUp(typeof(PopUp_SimpleOk).Name, LOC_COULD_NOT_REWARD);
		}

		if (_exitCallback != null)
		{
			_exitCallback(parameters);
		}
	}
}
