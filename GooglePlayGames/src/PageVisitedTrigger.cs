/*
 * Each time the object is enabled, records a page-visit custom event carrying pageName. The
 * formatter fills the event message with the count from its data, or with 0 when there is no data.
 */
using System.Collections.Generic;
using UnityEngine;

public class PageVisitedTrigger : BaseMonoBehaviour
{
	public const string PAGE_VISITED = "PageVisited";

    [SerializeField]
    string pageName;

    void OnEnable()
    {
        MPartyInterface.MPartyInstance.RecordCustomEvent(PAGE_VISITED, eventInfo => {
             int count = 0;
             if(eventInfo.data != null)
             {
                count = int.Parse(eventInfo.data["count"]);
             }
             return string.Format(eventInfo.message, count);
            }
        , new Dictionary<string, string> { { "pageName", pageName } });
    }
}
