using UnityEngine;
public class PerksPopup : PopUpAbstract
{
    private string characterId;
    private string initialPerk;
    /// <summary>
    /// Arguments are only held in fields here, and the popup reads them through the
    /// SetPopUpSettings override.
    /// </summary>
    public PerksPopup(string characterId, string initialPerk)
    {
        this.characterId = characterId;
        this.initialPerk = initialPerk;
    }

    /// <summary>
    /// The perks window gets the character and the perk to open on.
    /// </summary>
    protected override void SetPopUpSettings()
    {
        popUpName = typeof(PerksGOPopup).Name;
        screenType = ScreenType.Popup;
        parameterObjects = new object[] { characterId, initialPerk };
    }
}
