/// <summary>
/// Opens GliderSelectScreen with no second base argument, handing its glider id to SetData.
/// </summary>
public class GliderSelectPopup : PopUpAbstract
{
	private string gliderId;

    public GliderSelectPopup(string gliderId) : base("GliderSelectScreen", null)
	{
        this.gliderId = gliderId;
	}

    protected override void SetPopUpSettings()
    {
        popUp.SetData(gliderId);
    }
}
