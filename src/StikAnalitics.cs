/*
 * Reports the lifecycle of mini-missions to UserAnalytics for the first MaxCount missions, counted
 * in the static osmNumMission shared by every instance. It subscribes to the OSMMissionControl
 * events and pauses AdGenerator when a mission starts. After a fail or completion it schedules an
 * ad 1.5 s later. Once the limit is reached and no mission is in progress, Check unbinds the
 * handlers and destroys the component.
 */
using UnityEngine;
using OSM;

public class StikAnalitics : MonoBehaviour
{
    private const int MaxCount = 5;
    public static int osmNumMission;

    private enum State
    {
        NONE,
        START,
        COMPLETE,
        CANCEL,
        FAIL,
        ABANDONED
    }

    private State curState;

    void Start()
    {
        if (!Check())
        {
            Bind(true);
        }
    }

    void Remove()
    {
        Bind(false);
        Destroy(this, 1f);
    }

    bool Check()
    {
        // Check has a side effect: past the limit it also calls Remove.
        if (osmNumMission >= MaxCount && curState != State.START)
        {
            Remove();
        }
        // The fifth start raises the counter to 5 but sets state START, so Check still lets that
        // mission's ending be reported.
        return (osmNumMission >= MaxCount && curState != State.START);
    }

    void Bind(bool state)
    {
        // Unsubscribing first prevents duplicate handlers when Bind(true) runs again.
        OSMMissionControl.MissionStart -= SendStart;
        OSMMissionControl.MissionFail -= SendFail;
        OSMMissionControl.MissionCancel -= SendCancel;
        OSMMissionControl.MissionComplete -= SendComplete;
        if (state)
        {
            OSMMissionControl.MissionStart += SendStart;
            OSMMissionControl.MissionFail += SendFail;
            OSMMissionControl.MissionCancel += SendCancel;
            OSMMissionControl.MissionComplete += SendComplete;
        }
    }

    void SendStart(OSMMissionInfo d)
    {
        if (Check())
        {
            return;
        }
        AdGenerator.I.Stop = true;
        osmNumMission++;
        curState = State.START;
        SendMessage();
    }

    void SendMessage()
    {
        UserAnalytics.PushMessageSent("MiniMission " + osmNumMission + " " + curState);
    }

    void ShowAD()
    {
        AdGenerator.I.ShowAnyAD(false, -1);
        AdGenerator.I.Stop = false;
    }

    void SendCancel()
    {
        // Ads resume here even when Check stops the report.
        AdGenerator.I.Stop = false;
        if (Check())
        {
            return;
        }
        curState = State.CANCEL;
        SendMessage();
    }

    void SendComplete(OSMMissionInfo d)
    {
        // The ad is scheduled before Check, so it is queued whether or not the event is reported.
        Invoke("ShowAD", 1.5f);
        if (Check())
        {
            return;
        }
        curState = State.COMPLETE;
        SendMessage();
    }

    void SendFail()
    {
        Invoke("ShowAD", 1.5f);
        if (Check())
        {
            return;
        }
        curState = State.FAIL;
        SendMessage();
    }

    void OnDestroy()
    {
        Bind(false);
        if (Check())
        {
            return;
        }
        // Being destroyed while a reported mission is still START counts as ABANDONED.
        if (curState == State.START)
        {
            curState = State.ABANDONED;
            SendMessage();
        }
    }
}
