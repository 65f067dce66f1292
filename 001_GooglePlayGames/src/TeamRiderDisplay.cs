using System;
using System.Collections.Generic;
using UnityEngine;

//this componenet along with a supporting object displays all or just information about the current team of riders
public class TeamRiderDisplay : MonoBehaviour
{	
	[SerializeField] List<RiderDisplay> riderDisplays;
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
