using System;
using UnityEngine;

/// <summary>
/// What a yes/no popup shows: the icon and its background, the header, the texts and the yes
/// button's text; OnSelected is told the answer.
/// </summary>
public class YesNoPopupVO
{
	public string PopupIconSprite;
	public Color PopupIconBackgroundColor;
	public string HeaderText;
	public string SubText;
	public string SubSubText;
	public string YesButtonText;

	public event Action<bool, YesNoPopupVO> OnSelected;
}
