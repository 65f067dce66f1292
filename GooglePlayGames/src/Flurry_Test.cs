/*
 * Exercises the Flurry wrapper by hand. On the first touch within 10 pixels of the screen centre,
 * or on the F key, it logs a plain event and an event with parameters. It also starts and ends a
 * timed event, both without and with parameters, and then sets gender and age.
 */
using UnityEngine;
using System.Collections.Generic;

public class Flurry_Test : MonoBehaviour {

    private bool pressed = false;
	
	// Update is called once per frame
	void Update () {
        // pressed latches after the first send, so later touches and key presses do nothing for
        // the rest of this component's life.
        if (pressed) {
            return;
        }

        foreach (Touch touchy in Input.touches) {
            // Distance is in screen pixels, with the centre from integer division; e.g. a 1080 by
            // 1920 screen centres on (540, 960).
            if (Vector2.Distance(new Vector2(Screen.width / 2, Screen.height / 2), touchy.position) < 10) {

                // Standard events
                Flurry.Instance.LogEvent("StandardEvent");
                // The Flurry wrapper calls the native plugin only in iOS device builds, so
                // elsewhere these calls just encode the parameters as JSON and return.
                Flurry.Instance.LogEventWithParameters("StandardEventWithParameters", new Dictionary<string, string>() { { "value", "zero" }, { "value2", "One" } });
                Flurry.Instance.LogTimedEvent("TimedEvent");
                Flurry.Instance.EndTimedEvent("TimedEvent");
                Flurry.Instance.LogTimedEventWithParameters("TimedEventWithParameters", new Dictionary<string, string>() { { "value", "zero" }, { "value2", "One" } });
                Flurry.Instance.EndTimedEventWithParameters("TimedEventWithParameters", new Dictionary<string, string>() { { "value", "zero" }, { "value2", "One" } });

                // Values
                Flurry.Instance.SetGender("f");
                Flurry.Instance.SetAge(32);

                pressed = true;
                return;
            }
        }

        // The key path makes the same calls as the touch path, for devices with a keyboard.
        if (Input.GetKeyDown(KeyCode.F)) {
            // Standard events
            Flurry.Instance.LogEvent("StandardEvent");
            Flurry.Instance.LogEventWithParameters("StandardEventWithParameters", new Dictionary<string, string>() { { "value", "zero" }, { "value2", "One" } });
            Flurry.Instance.LogTimedEvent("TimedEvent");
            Flurry.Instance.EndTimedEvent("TimedEvent");
            Flurry.Instance.LogTimedEventWithParameters("TimedEventWithParameters", new Dictionary<string, string>() { { "value", "zero" }, { "value2", "One" } });
            Flurry.Instance.EndTimedEventWithParameters("TimedEventWithParameters", new Dictionary<string, string>() { { "value", "zero" }, { "value2", "One" } });

            // Values
            Flurry.Instance.SetGender("f");
            Flurry.Instance.SetAge(32);

            pressed = true;
            return;
        }
	}
}
