using UnityEngine;
using OSM;

/// <summary>
/// Knows whether the player is on a mission.
/// </summary>
public class QuestKosiliCtrl : MonoBehaviour
{
    public static QuestKosiliCtrl I;
    public bool haveMission;

    void Awake()
    {
        I = this;
    }

    void OnEnable()
    {
        OSMMissionControl.MissionStart += OnStart;
        OSMMissionControl.MissionComplete += OnComplete;
        OSMMissionControl.MissionFail += OnEnd;
        OSMMissionControl.MissionCancel += OnEnd;
    }

    /// <summary>
    /// Unsubscribing keeps the static events from calling a disabled or destroyed component.
    /// </summary>
    void OnDisable()
    {
        OSMMissionControl.MissionStart -= OnStart;
        OSMMissionControl.MissionComplete -= OnComplete;
        OSMMissionControl.MissionFail -= OnEnd;
        OSMMissionControl.MissionCancel -= OnEnd;
    }

    void OnStart(OSMMissionInfo info)
    {
        haveMission = true;
    }

    void OnComplete(OSMMissionInfo info)
    {
        OnEnd();
    }

    void OnEnd()
    {
        haveMission = false;
    }
}
