/*
 * A spline group that can branch. Each choice number maps to the group that follows it, and adding
 * a group links it back to this one. A repeated number replaces the earlier group.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChoiceGroup : SplineGroup {
    public static readonly string DEAD_END = "DEAD_END";
    public static readonly string CHOICE_MADE = "CHOICE_MADE";
	[HideInInspector]  public SplineGroup nextGroupChoiceGroup = null;
    public List<bool> deadends;
    public List<Transform> exitPoints;
    public Dictionary<int, SplineGroup> choices;

    public void AddNextSpline(SplineGroup sg, int choiceNumber)
    {
        if (choices == null)
            choices = new Dictionary<int, SplineGroup>();
        choices[choiceNumber] = sg;
        sg.previousGroup = this;
    }
}
