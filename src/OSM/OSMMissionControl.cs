namespace OSM
{
    public enum OSMQuestGiverState
    {
        Ready,
        OnMission,
        Done
    }

    /// <summary>
    /// A mission's data: State is the state of the giver that offers it; TimeLimit is in seconds,
    /// 0 for none.
    /// </summary>
    public class OSMMissionInfo
    {
        public OSMQuestGiverState State;
        public float TimeLimit;
    }

    /// <summary>
    /// Runs one mission at a time and announces its start and end.
    /// </summary>
    public static class OSMMissionControl
    {
        public static event System.Action<OSMMissionInfo> MissionStart;
        public static event System.Action<OSMMissionInfo> MissionComplete;
        public static event System.Action MissionFail;
        public static event System.Action MissionCancel;
        private static OSMMissionInfo current;

        public static void StartMission(OSMMissionInfo info)
        {
            current = info;
            info.State = OSMQuestGiverState.OnMission;
            if (info.TimeLimit > 0) OSMTimeController.I.StartTimer(info.TimeLimit);
            if (MissionStart != null) MissionStart(info);
        }

        public static void CompleteMission()
        {
            End(OSMQuestGiverState.Done);
            if (MissionComplete != null) MissionComplete(current);
        }

        public static void FailMission()
        {
            End(OSMQuestGiverState.Ready);
            if (MissionFail != null) MissionFail();
        }

        public static void CancelMission()
        {
            End(OSMQuestGiverState.Ready);
            if (MissionCancel != null) MissionCancel();
        }

        private static void End(OSMQuestGiverState state)
        {
            current.State = state;
            if (current.TimeLimit > 0) OSMTimeController.I.StopTimer();
        }
    }
}
