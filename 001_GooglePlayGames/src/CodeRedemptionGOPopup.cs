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
	
	public override void CreatePopUpWindow(params object[] parameters)
	{
	}
	
	private void Update()
	{
	}
	
	private void SetFocus(F_Button button)
	{
	}
	
	protected override void ExitPanel(string[] parameters)
	{
	}
}
