using UnityEngine;
using M8;
using System;

[RequireComponent(typeof(Collider))]
public class SwipeActivator : MonoBehaviour {

    private const float EDITOR_DPI = 72.0f;

    public Action swipeLeft;
    public Action swipeRight;
    public Action swipeUp;
    public Action swipeDown;
    [SerializeField]
    private float swipeLengthSideways;
    [SerializeField]
    private float swipeLengthUpDown;

    private float currentSwipeLengthX;
    private float currentSwipeLengthY;
    private bool touched;

    private float scaledSwipeLengthSideways;
    private float scaledSwipeLengthUpDown;

    private bool gotStartPosition;

    private void Update()
    {
        PollInput();
    }

    private void PollInput()
    {

        #if UNITY_IOS || UNITY_ANDROID
        PollInputMobile();
        #else
        PollInputEditor();
        #endif
    }

    private void PollInputMobile()
    {

        for (int i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.GetTouch(i);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    StartTouch(touch.position);
                    break;
                case TouchPhase.Ended:
                    ReleaseTouch(touch.position);
                    break;
            }
        }
    }

    private void PollInputEditor()
    {
        if (Input.GetMouseButtonDown(0))
            StartTouch(Input.mousePosition);
        else if (Input.GetMouseButtonUp(0))
            ReleaseTouch(Input.mousePosition);
    }

    private void StartTouch(Vector3 touchPosition)
    {
        if (!gotStartPosition)
        {
            touched = true;
            SS.INPUT_TOUCH(this.gameObject);
            scaledSwipeLengthSideways = swipeLengthSideways * (Screen.dpi / EDITOR_DPI);
            scaledSwipeLengthUpDown = swipeLengthUpDown * (Screen.dpi / EDITOR_DPI);
            currentSwipeLengthX = touchPosition.x;
            currentSwipeLengthY = touchPosition.y;
            gotStartPosition = true;
        }
    }

    private void ReleaseTouch(Vector3 touchPosition)
    {
        HandleSwipes(touchPosition);
        touched = false;
        SS.INPUT_TOUCH(null);
        gotStartPosition = false;
    }

    private void HandleSwipes(Vector3 touchPosition)
    {
        if (touched)
        {
            if (Mathf.Abs(touchPosition.x - currentSwipeLengthX) >= scaledSwipeLengthSideways)
            {
                if (touchPosition.x - currentSwipeLengthX < 0)
                {
                    CallSwipeAction(swipeLeft);
                }
                else
                {
                    CallSwipeAction(swipeRight);
                }
            }
            else if (Mathf.Abs(touchPosition.y - currentSwipeLengthY) >= scaledSwipeLengthUpDown)
            {
                if (touchPosition.y - currentSwipeLengthY < 0)
                {
                    CallSwipeAction(swipeDown);
                }
                else
                {
                    CallSwipeAction(swipeUp);
                }
            }
        }
    }

    private void CallSwipeAction(Action actionToCall)
    {
        if (actionToCall != null)
            actionToCall();
    }
}
