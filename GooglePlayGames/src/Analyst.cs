/*
 * Holds the setup for one analytics achievement: a fire ID and argument set by setTrigger, a list
 * of TriggerEvents that count matching events, and a context start and end ID. Each TriggerEvent
 * counts an event only when its ID matches and its sub-ID matches or was given as negative.
 * resetState clears every count and both the fired and refire flags, so a refirable setting from
 * setTrigger does not survive it.
 */
using System.Collections.Generic;
using UnityEngine;

// Base class for analytics achievements
public class Analyst : F_EventListener
{
    protected Achievements ach;

	public Analyst(Achievements parent)
    {
        ach = parent;
    }

    private class TriggerEvent
    {
        public int eventID;
        public int eventSubID;
        private int eventCount;
        private int eventTrigger;

        public TriggerEvent(int id, int subid, int trigger)
        {
            eventID = id;
            eventSubID = subid;
            eventCount = 0;
            eventTrigger = trigger;
        }

        public void onEvent(int id, int subid)
        {
            // A negative eventSubID matches any sub-ID: with eventID 5 and eventSubID -1, events
            // (5, 0) and (5, 7) both count.
            if (id == eventID &&
                (eventSubID < 0 || subid == eventSubID))
            {
                eventCount++;
            }
        }

        public void resetState()
        {
            eventCount = 0;
        }
    }

    private int eventFireID = -1;
	private string eventFireArg = null;
    private bool refire = false;
    private bool fired = false;
    
    private List<TriggerEvent> triggerEvents = new List<TriggerEvent>();
    private int contextStartID = -1;
    private int contextEndID = -1;
    
    public virtual void setTrigger(int fireID, string fireArgument, bool refirable=false)
    {
        eventFireID = fireID;
        eventFireArg = fireArgument;
        refire = refirable;
    }

    public virtual void addTriggerEvent(int id, int subid, int trigger)
    {
        triggerEvents.Add(new TriggerEvent(id, subid, trigger));
    }
    
    public virtual void setContext(int start, int end)
    {
        contextStartID = start;
        contextEndID = end;
    }

    public virtual void resetState()
    {
		refire = false;
		fired = false;
        foreach (TriggerEvent ev in triggerEvents)
        {
            ev.resetState();
        }
    }
}
