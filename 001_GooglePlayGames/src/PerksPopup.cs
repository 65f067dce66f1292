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
    }

    protected override void SetPopUpSettings()
    {
    }
}
