/*
 * Turns the timer image red and pulses the slider's width while the time reported by
 * OSMTimeController is under 30 seconds. At 30 or more it returns to yellow and stops. The timer
 * subscription lasts only while the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StikTimmerRed : MonoBehaviour {

    public StikTimmerRed I;
    public Image timmerImg;
    public Transform timmerSliderTF;
    public Slider timmerSlider;
    public float sizeA;
    public float sizeB;
    public float speedPulse;
    float xPos;
    float yPos;
    [HideInInspector]
    public bool timmerPulse;

	void Awake() {
        I = this;
        xPos = transform.position.x - transform.localScale.x / 2;
        yPos = transform.position.y - transform.localScale.y / 2;
    }

    void OnEnable() {
        timmerPulse = false;
        timmerImg.color = new Color32(230, 244, 5, 255);
        // OSMTimeController.I must already exist whenever this object is enabled.
        OSMTimeController.I.TimedEvent += ChangeTime;

    }

    void OnDisable() {
        OSMTimeController.I.TimedEvent -= ChangeTime;
        timmerPulse = false;
    }

    void Update() {
        if (!timmerPulse) {
            return;
        }
        Pulse();
    }

    /// <summary>
    /// The flag checks mean the colour changes only when the 30-second line is crossed, not on
    /// every tick.
    /// </summary>
    void ChangeTime(System.TimeSpan newTimer) { // Timer in sec
        if (newTimer.TotalSeconds < 30 && !timmerPulse) {
            timmerPulse = true;
            timmerImg.color = new Color32(255, 0, 0, 255);

        } else
        if(newTimer.TotalSeconds >= 30 && timmerPulse) {
            timmerPulse = false;
            timmerImg.color = new Color32(230, 244, 5, 255);
        }
    }

    void Pulse () {
        // Width moves between sizeA and sizeA + sizeB; only the x scale pulses.
        float width = sizeA + Mathf.PingPong(Time.time * speedPulse, sizeB);
        timmerSliderTF.localScale = new Vector3(width, 1.0f, 1.0f);
    }
}
