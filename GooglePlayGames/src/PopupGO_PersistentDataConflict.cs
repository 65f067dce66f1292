/*
 * Shows a comparison of the local and server saves. parameters[0..4] are the local coins,
 * crystals, stars, last-played time and current character, and parameters[5..9] are the same for
 * the server, all read as strings. It posts CONFLICT_DIALOG_OPEN, fills the two columns and loads
 * each side's character bust. ExitPanel passes the chosen result on to the callback.
 */
using System;
using UnityEngine;

public class PopupGO_PersistentDataConflict : PopUpGOAbstract
{    
    private const string CHARACTER_ICON_PATH = "Art/CharacterBusts/";
    /// <summary>
    /// Character id used when a side's current character is an empty string.
    /// </summary>
    private const string LastPlayedDefault = "tutorial";

	/// <summary>
	/// Values are shown as given; a parameter that is not a string becomes null through the
	/// as-cast.
	/// </summary>
	private string localCoins;
	private string localCrystals;
	private string localStars;
	private string localLastPlayed;
	private string localCurrentCharacter;
	private string serverCoins;
	private string serverCrystals;
	private string serverStars;
	private string serverLastPlayed;
	private string serverCurrentCharacter;

	[SerializeField] private TextMeshPlus localCoinsMesh;
	[SerializeField] private TextMeshPlus localCrystalsMesh;
	[SerializeField] private TextMeshPlus localStarsMesh;
	[SerializeField] private LocalizableTextMeshPlus localLastPlayedMesh;
	[SerializeField] private TextMeshPlus localDateMesh;
	[SerializeField] private TextMeshPlus localTimeMesh;
	[SerializeField] private tk2dSpriteFromTexture localCurrentCharacterIcon;
	
	[SerializeField] private TextMeshPlus serverCoinsMesh;
	[SerializeField] private TextMeshPlus serverCrystalsMesh;
	[SerializeField] private TextMeshPlus serverStarsMesh;
	[SerializeField] private LocalizableTextMeshPlus serverLastPlayedMesh;
	[SerializeField] private tk2dSpriteFromTexture serverCurrentCharacterIcon;
	[SerializeField] private TextMeshPlus serverDateMesh;
	[SerializeField] private TextMeshPlus serverTimeMesh;

    [SerializeField] GameObject backShadow = null;
	public override void CreatePopUpWindow (params object[] parameters)
	{
		EventManager.GetInstance().PostEvent(EventId.CONFLICT_DIALOG_OPEN, EventParamsFactory.GetInstance().GetEventParamsInfo(EventParmType.STRING, "CONFLICT_DIALOG_OPEN"));
		
		// The local date and time are first set to now and then overwritten below by the local
		// last-played time.
		DateTime date = DateTime.Now;
		date = date.ToLocalTime();
		// Format is MM/DD/YY with zero padding: month 3 and day 5 give 03/05, and the year keeps
		// its last two digits. Times read HH:MM, so hour 9 and minute 7 give 09:07.
		localDateMesh.Text = ((date.Month < 10) ? "0" + date.Month : "" + date.Month) + "/" + ((date.Day < 10) ? "0" + date.Day : "" + date.Day) + "/" + (date.Year + "").Substring(2, 2);
		localTimeMesh.Text = ((date.Hour < 10) ? "0" + date.Hour : "" + date.Hour) + ":" + ((date.Minute < 10) ? "0" + date.Minute : "" + date.Minute);
		
		localCoins    = parameters[0] as string;
		localCrystals = parameters[1] as string;
		localStars    = parameters[2] as string;
		localLastPlayed = parameters[3] as string;
		localCurrentCharacter = parameters[4] as string;
		serverCoins = parameters[5] as string;
		serverCrystals = parameters[6] as string;
		serverStars = parameters[7] as string;
		serverLastPlayed = parameters[8] as string;
		serverCurrentCharacter = parameters[9] as string;
		
		// Only an exact empty string is replaced; a null id stays null.
		if (localCurrentCharacter == "")
		{
			localCurrentCharacter = LastPlayedDefault;
		}
		
		if (serverCurrentCharacter == "")
		{
			serverCurrentCharacter = LastPlayedDefault;
		}
		
		// Last-played is read as whole seconds since the Unix epoch. The unspecified-kind DateTime
		// is converted to local time as if it were UTC, so 3600 gives one hour past the epoch
		// shifted into the device's time zone.
		int length = Utils.ToInt(localLastPlayed);
		date = (new DateTime(1970, 1, 1).Add(new TimeSpan(0, 0, 0, length, 0))).ToLocalTime();

		localLastPlayedMesh.Localize();
		localDateMesh.Text = ((date.Month < 10) ? "0" + date.Month : "" + date.Month) + "/" + ((date.Day < 10) ? "0" + date.Day : "" + date.Day) + "/" + (date.Year + "").Substring(2, 2);
		localTimeMesh.Text = ((date.Hour < 10) ? "0" + date.Hour : "" + date.Hour) + ":" + ((date.Minute < 10) ? "0" + date.Minute : "" + date.Minute);
		length = Utils.ToInt(serverLastPlayed);
		date = (new DateTime(1970, 1, 1).Add(new TimeSpan(0, 0, 0, length, 0))).ToLocalTime();
		serverLastPlayedMesh.Localize();
		serverDateMesh.Text = ((date.Month < 10) ? "0" + date.Month : "" + date.Month) + "/" + ((date.Day < 10) ? "0" + date.Day : "" + date.Day) + "/" + (date.Year + "").Substring(2, 2);
		serverTimeMesh.Text = ((date.Hour < 10) ? "0" + date.Hour : "" + date.Hour) + ":" + ((date.Minute < 10) ? "0" + date.Minute : "" + date.Minute);
		localCoinsMesh.Text		= localCoins;
		localCrystalsMesh.Text	= localCrystals;
		localStarsMesh.Text		= localStars;
		
		// Busts load from the unique character name derived from each id, in the same folder as
		// CHARACTER_ICON_PATH.
		localCurrentCharacterIcon.Load("Art/CharacterBusts/" + ServerAPI.GetUniqueCharacterFromID(localCurrentCharacter));
		serverCoinsMesh.Text	= serverCoins;
		serverCrystalsMesh.Text	= serverCrystals;
		serverStarsMesh.Text	= serverStars;
		
		serverCurrentCharacterIcon.Load("Art/CharacterBusts/" + ServerAPI.GetUniqueCharacterFromID(serverCurrentCharacter));
	}	
	
	protected override void ExitPanel(string[] parameters)
	{
	    if (_exitCallback != null)
		{
	        _exitCallback(parameters);
		}
	}
}
