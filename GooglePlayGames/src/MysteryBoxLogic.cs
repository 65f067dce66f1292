using System;

/// <summary>
/// A mystery box on the track: who is told when it is pressed.
/// </summary>
public class MysteryBoxLogic : BaseMonoBehaviour
{
	public Action<F_Button> onMysteryBoxPress;
}
