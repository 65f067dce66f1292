/*
 * A hand pointer cloned from a template by TutorialScreenFlow. Setup picks the left or right hand
 * sprite, shows or hides it, and sets the layer on the whole hierarchy. It then parents the
 * pointer to the UI anchor or to the given location and schedules Teardown two seconds later,
 * which releases the sprites and destroys the object.
 */
using UnityEngine;

/// <summary>
/// Tutorial pointer - displays F_Animator with Pointer prefab,
/// prefab being used to reference pointer articles/models
/// and child pointer animations w/ scripts.
/// </summary>
public class TutorialPointer : F_SpriteRefCounter
{
    public enum PointerHand
    {
        Left,
        Right
    }

    //Nested classes

    [System.Serializable]
    public class PointerSetupInfo
    {
        public bool show;
        public float delay;
        public Transform location;
        public string locationByName;
        public tk2dBaseSprite.Anchor anchor;
        public PointerHand hand;
        public bool screenPointer;
        public Camera camera;
        public string layer;
    }

    //Fields

    [SerializeField]
    private GameObject leftHand;

    [SerializeField]
    private GameObject rightHand;
    private bool building = false;

    //User interface functions

    public void Setup(PointerSetupInfo pointerSetup)
    {
        // building is raised for the length of Setup, so a nested Setup call on the same pointer
        // returns at once.
        if (building)
        {
            return;
        }

        building = true;

        GameObject spriteObject = null;

        //Turn on the relevant renderers depending on whether the prompt is on screen or not.
        if (pointerSetup.hand == PointerHand.Left)
        {
            spriteObject = leftHand.GetComponent<tk2dSprite>().GetComponent<tk2dSprite>().gameObject;
        }

        if (pointerSetup.hand == PointerHand.Right)
        {
            spriteObject = rightHand.GetComponent<tk2dSprite>().GetComponent<tk2dSprite>().gameObject;
        }

        // The sprite is filled only when empty, so one already set is kept whichever hand is asked
        // for.
        if (base.sprite == null && spriteObject != null)
        {
            base.sprite = spriteObject.GetComponent<tk2dSprite>();
        }

        if (spriteObject != null)
        {
            sprite.gameObject.SetActive(pointerSetup.show);
        }

        SetLayerRecursively(LayerMask.NameToLayer("Flow"), gameObject);
        // The UI layer is set last, so it is the one the hierarchy ends on.
        SetLayerRecursively(LayerMask.NameToLayer("UI"), gameObject);

        if (pointerSetup.screenPointer)
        {
            this.gameObject.transform.parent = MonoBehaviourExtension.UiScreenAnchor;
        }
        else
        {
            // A world pointer is reparented only when it has a location and is shown; otherwise it
            // stays where it was created.
            if (pointerSetup.location != null && pointerSetup.show)
            {
                this.transform.parent = pointerSetup.location;
            }
        }

        Invoke("Teardown", 2.0f);

        this.building = false;
    }
    private void SetLayerRecursively(int layer, GameObject go)
    {
        go.layer = layer;
        foreach (Transform trans in go.transform)
        {
            SetLayerRecursively(layer, trans.gameObject);
        }
    }

    public void Teardown()
    {
        ReleaseSprites();
        Destroy(gameObject);
    }
}
