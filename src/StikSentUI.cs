/*
 * Logs a click to UserAnalytics each time the object is enabled, by menu kind; other kinds log
 * nothing.
 */
using UnityEngine;

public class StikSentUI : MonoBehaviour {

    public MenuUIpushSent thisUI;

    void OnEnable() {
        switch (thisUI) {
            case MenuUIpushSent.Map: UserAnalytics.PushMessageSent("CLICK ON MAP");
                break;
            case MenuUIpushSent.Settings: UserAnalytics.PushMessageSent("CLICK SETTINGS");
                break;
        }

    }
}
