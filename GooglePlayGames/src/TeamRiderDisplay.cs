using System;
using System.Collections.Generic;
using UnityEngine;

//this componenet along with a supporting object displays all or just information about the current team of riders
public class TeamRiderDisplay : MonoBehaviour
{	
	[SerializeField] List<RiderDisplay> riderDisplays;

	/// <summary>
	/// Shows the riders of the route's team.
	/// </summary>
	public TeamRouteDefinition TeamRouteDefinition
	{
		set { Init(value.Team); }
	}

	private tk2dSpriteFromTexture logo;

	/// <summary>
	/// The sprite the team's logo is shown on.
	/// </summary>
	public void SetLogo(tk2dSpriteFromTexture logo)
	{
		this.logo = logo;
	}

	/// <summary>
	/// Shows the team of that id: its logo, and its riders.
	/// </summary>
	public void Setup(string teamId)
	{
		TeamDefinition team = TeamDefinition.GetTeam(teamId);
		logo.Load(CoreDefinitions.ART_DIRECTORY + team.logoArt);
		Init(team);
	}

	/// <summary>
	/// Tells every rider whether the rent tab or the buy tab is showing.
	/// </summary>
	public void SwitchTabs(bool isRentTab)
	{
		foreach (RiderDisplay riderDisplay in riderDisplays)
		{
			riderDisplay.SwitchTabs(isRentTab);
		}
	}

	//files riderDisplays with current team data, along with button callbacks for owned and not purchased
	public void Init( TeamDefinition team,
	                  Action<string> OwnedOnClick = null,
	                  Action<string> UnownedOnClick = null, 
					  Action<string> AdNotReadyOnClick = null )
	{
		// A null team returns early and leaves every display as it was.
		if ( team == null )
		{
			return;
		}
		
		int i = 0;
		for ( i = 0; i < riderDisplays.Count; ++i )
		{
			// All slots are hidden first so the ones past the team size stay hidden. Riders beyond
			// the slot count are skipped.
			riderDisplays[i].gameObject.SetActive( false );
		}
		for ( i = 0; i < team.Count; ++i )
		{
			if ( i >= riderDisplays.Count )
			{
				continue;
			}
			
			RiderDisplay riderDisplay = riderDisplays[i];
			riderDisplay.gameObject.SetActive( true );
			riderDisplay.Init( team[i], OwnedOnClick, UnownedOnClick, AdNotReadyOnClick );
		}
	}
}
