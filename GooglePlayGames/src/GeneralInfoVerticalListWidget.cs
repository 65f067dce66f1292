/*
 * A list widget with two localized texts, a title and a description, which SetupWidget sets by
 * term id.
 */
using UnityEngine;

internal class GeneralInfoVerticalListWidget : VerticalListWidget {
    [SerializeField]
    private LocalizableTextMeshPlus widgetTitleStringID;
    [SerializeField]
    private LocalizableTextMeshPlus widgetDescStringID;
    
    public void SetupWidget(string title_string_ID, string desc_string_ID) {
        widgetTitleStringID.SetTerm(title_string_ID);
        widgetDescStringID.SetTerm(desc_string_ID);
    }
}
