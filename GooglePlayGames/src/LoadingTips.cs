using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shows localized loading tips, writing each one to both the main text and the shadow text.
/// </summary>
public class LoadingTips : MonoBehaviour
{
    private const int NUM_TIPS_DISPLAY_THRESHHOLD = 4;
    private const string LOADING_DELAY_WARNING = "loading_delay_warning";

    // Text
    [SerializeField]
    LocalizableTextMeshPlus textMesh;
    [SerializeField]
    LocalizableTextMeshPlus textMeshShadow;
    [SerializeField]
    string stringIdPrefix;

    // Refresh Options
    [SerializeField]
    float refreshFrequency; // How often the text is randomized.

    /// <summary>
    /// The tips are the localized strings keyed by the prefix and a number from 1 up. A few of them,
    /// in a random order, show one after another, then the loading delay warning.
    /// </summary>
    void OnEnable()
    {
        List<string> keys = new List<string>();
        for (int i = 1; Localize.GetLocalizedElement(stringIdPrefix + i).Value != null; i++)
        {
            keys.Add(stringIdPrefix + i);
        }
        for (int i = keys.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            string swap = keys[i];
            keys[i] = keys[j];
            keys[j] = swap;
        }
        if (keys.Count > NUM_TIPS_DISPLAY_THRESHHOLD)
        {
            keys.RemoveRange(NUM_TIPS_DISPLAY_THRESHHOLD, keys.Count - NUM_TIPS_DISPLAY_THRESHHOLD);
        }
        keys.Add(LOADING_DELAY_WARNING);

        StartCoroutine(SwitchTipCo(keys));
        StartCoroutine(RefreshTips());
    }

    IEnumerator RefreshTips()
    {
        while (true)
        {            
            yield return new WaitForSeconds(refreshFrequency);
        }
    }

    IEnumerator SwitchTipCo(List<string> randomlyShuffledKeys)
    {
        // Splits one refresh period evenly over the keys, e.g. 8 s over 4 keys shows each tip for
        // 2 s.
        float switchFrequency = refreshFrequency / randomlyShuffledKeys.Count;
        int index = 0;
        while (index < randomlyShuffledKeys.Count)
        {
            KeyValuePair<string, string> locElement = Localize.GetLocalizedElement(randomlyShuffledKeys[index]);
            // A key with no localized value leaves the previous tip on screen for that slot.
            if (locElement.Value != null)
            {
                // Either mesh may be unassigned. When both are set, the shadow always gets the
                // same text as the main mesh.
                if (textMesh != null)
                    textMesh.text = locElement.Value;

                if (textMeshShadow != null)
                    textMeshShadow.text = locElement.Value;
            }
            yield return new WaitForSeconds(switchFrequency);
            index++;
        }
    }
}
