using System;
using UnityEngine;

/// <summary>
/// Counts a timed mission down and reports the time left each time the whole second changes; at
/// zero the mission fails.
/// </summary>
public class OSMTimeController : MonoBehaviour
{
    public static OSMTimeController I;
    public event Action<TimeSpan> TimedEvent;
    private float timeLeft;
    private int lastSecond;
    private bool running;

    void Awake()
    {
        I = this;
    }

    public void StartTimer(float seconds)
    {
        timeLeft = seconds;
        lastSecond = -1;
        running = true;
    }

    public void StopTimer()
    {
        running = false;
    }

    void Update()
    {
        if (!running)
        {
            return;
        }
        timeLeft = Math.Max(0f, timeLeft - Time.deltaTime);
        if ((int)timeLeft != lastSecond)
        {
            lastSecond = (int)timeLeft;
            if (TimedEvent != null) TimedEvent(TimeSpan.FromSeconds(timeLeft));
        }
        if (timeLeft == 0f)
        {
            OSM.OSMMissionControl.FailMission();
        }
    }
}
