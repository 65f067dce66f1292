/*
 * Opens the story-challenge popup for one map node, giving StoryChallengeGOPopup the node and its
 * challenge set as parameters, and adds a localized title line plus one description line per
 * mission.
 */
using UnityEngine;

// -------------------------------------------------------------------------------------------------
// StoryChallengePopup
// -------------------------------------------------------------------------------------------------

public class StoryChallengePopup : PopUpAbstract {
    private MapNodeDefinition nodeDefinition;

    /// <summary>
    /// The node is kept for SetPopUpSettings, which reads its name and challenge set.
    /// </summary>
    public StoryChallengePopup(MapNodeDefinition nodeDefinition) {
        this.nodeDefinition = nodeDefinition;
    }

    protected override void SetPopUpSettings() {
        popUpName = typeof(StoryChallengeGOPopup).Name;
        // The order is relied on by StoryChallengeGOPopup.CreatePopUpWindow, which reads index 0
        // as the node and index 1 as the set.
        parameterObjects = new object[] { nodeDefinition, nodeDefinition.ChallengeSet };
        //-------------------------------------
        // Title
        //-------------------------------------
        popUpWidget.AddText().SetText(string.Format(Localize.text("ui_story_descriptor"), nodeDefinition.Name), 
                                                    DashFabric.fontCtr, ColorScheme.PANEL_TEXT);

        //-------------------------------------
        // Descriptions
        //-------------------------------------
        foreach(Mission mission in nodeDefinition.ChallengeSet.Missions) {
            // One text line per mission, in the challenge set's order.
            popUpWidget.AddText().SetText(mission.MissionDescription, DashFabric.fontDescription, ColorScheme.PANEL_TAN_TEXT);       
        }
    }
}
