/*
 * Scales btnPlus back and forth every frame. Each button release pauses the pulse for 240 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class StikBTNpulse : MonoBehaviour {

    public Transform btnPlus;
    public UIPointerDownUpElements Buttons;
    public Color[] clrs;

    private Image spCol;
    private bool pulseOn;
    public float maxScale = 1.75f;
    public float minScale = 1.75f;


    void Start() {
        pulseOn = true;
    }

    void Awake () {
        Buttons.Callback += OnClickButtons;
        spCol = btnPlus.gameObject.GetComponent<Image>();
    }

    void Update () {
        if (!pulseOn) {
            return;
        }
        Pulse();
    }

    private void OnClickButtons (int id, bool status) {
        if (!status) {
            RepeatPulse();
        }
    }

    void Pulse () {
        // PingPong over 0.75 at 0.4 speed moves the scale between minScale and minScale + 0.75,
        // e.g. from 1.75 to 2.5.
        float scale = minScale + Mathf.PingPong(Time.time * 0.4f, 0.75f);
        btnPlus.localScale = new Vector3(scale, scale, scale);
    }

    public void RepeatPulse() {
        pulseOn = false;
        // Cancelling any pending TimerLaunch means every release restarts the full 240-second
        // wait.
        CancelInvoke();
        Invoke("TimerLaunch", 240);
    }

    void TimerLaunch() {
        pulseOn = true;
    }
}
