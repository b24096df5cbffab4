/*
 * Runs missions through OSMMissionControl and checks the listeners: StikAnalitics numbering,
 * reporting and holding ads during a mission, the arrow leading to a ready giver, and the timer
 * that turns red and fails a timed mission. Static counters and AdGenerator state outlive each
 * test, so they are reset or read as a baseline.
 */
using OSM;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : SceneTest
{
    static void Managers()
    {
        GameObject go = Inactive("Managers");
        go.AddComponent<OSMTimeController>();
        go.AddComponent<QuestKosiliCtrl>();
        go.SetActive(true);
    }

    [Fact]
    public void MissionsAreReportedAndEndedMissionsShowAnAd()
    {
        StikAnalitics.osmNumMission = 0;
        UserAnalytics.Sent.Clear();
        int ads = AdGenerator.I.Shown;
        GameObject go = new GameObject("Analytics");
        go.AddComponent<StikAnalitics>();
        // One frame runs the component's Start before any mission begins.
        Frames(1);
        OSMMissionControl.StartMission(new OSMMissionInfo());
        Assert.True(AdGenerator.I.Stop);
        OSMMissionControl.CompleteMission();
        // After completion the ad comes between 1.4 and 1.6 seconds: none after 14 frames of 0.1
        // s, one after 16, and the hold is lifted.
        Frames(14);
        Assert.Equal(ads, AdGenerator.I.Shown);
        Frames(2);
        Assert.Equal(ads + 1, AdGenerator.I.Shown);
        Assert.False(AdGenerator.I.Stop);
        OSMMissionControl.StartMission(new OSMMissionInfo());
        OSMMissionControl.FailMission();
        Frames(16);
        Assert.Equal(ads + 2, AdGenerator.I.Shown);
        OSMMissionControl.StartMission(new OSMMissionInfo());
        OSMMissionControl.CancelMission();
        Assert.False(AdGenerator.I.Stop);
        OSMMissionControl.StartMission(new OSMMissionInfo());
        // Destroying the component mid-mission reports that mission as ABANDONED.
        Object.Destroy(go);
        Frames(1);
        // The numbering continues at 5 in a new instance because the counter is static.
        new GameObject("Analytics").AddComponent<StikAnalitics>();
        Frames(1);
        OSMMissionControl.StartMission(new OSMMissionInfo());
        OSMMissionControl.CompleteMission();
        Frames(16);
        // This sixth start is not reported and leaves ads unheld, as past five missions the
        // component stops listening.
        OSMMissionControl.StartMission(new OSMMissionInfo());
        Assert.False(AdGenerator.I.Stop);
        Assert.Equal(new[] { "MiniMission 1 START", "MiniMission 1 COMPLETE", "MiniMission 2 START", "MiniMission 2 FAIL",
            "MiniMission 3 START", "MiniMission 3 CANCEL", "MiniMission 4 START", "MiniMission 4 ABANDONED",
            "MiniMission 5 START", "MiniMission 5 COMPLETE" }, UserAnalytics.Sent);
    }

    [Fact]
    public void AnalyticsPastFiveMissionsUnhooksItself()
    {
        // Starting the counter at 5 puts the next mission past the limit of five.
        StikAnalitics.osmNumMission = 5;
        UserAnalytics.Sent.Clear();
        new GameObject("Analytics").AddComponent<StikAnalitics>();
        Frames(1);
        OSMMissionControl.StartMission(new OSMMissionInfo());
        OSMMissionControl.CompleteMission();
        Frames(11);
        // Within 11 frames nothing was reported and the component is gone.
        Assert.Empty(UserAnalytics.Sent);
        Assert.Empty(Object.FindObjectsOfType<StikAnalitics>());
    }

    [Fact]
    public void ArrowLeadsToTheFirstReadyGiverWhileNoMissionRuns()
    {
        Managers();
        GameObject arrowObj = Inactive("CheckPointArrow");
        GameObject arrow = new GameObject("Arrow");
        arrowObj.AddComponent<CheckPointArrow>().arrow = arrow;
        arrowObj.SetActive(true);
        GameObject[] givers = { new GameObject("Giver 0"), new GameObject("Giver 1") };
        // From the arrow at the origin, giver 0 lies along +x (yaw 90) and giver 1 along -z (yaw
        // 180).
        givers[0].transform.position = new Vector3(5f, 0f, 0f);
        givers[1].transform.position = new Vector3(0f, 0f, -5f);
        OSMMissionInfo first = givers[0].AddComponent<OSMQuestGiver>().Info;
        givers[1].AddComponent<OSMQuestGiver>();
        GameObject go = Inactive("Giver arrow");
        go.AddComponent<StikGiverArrow>().giversObj = givers;
        go.SetActive(true);
        Frames(3);
        Assert.True(arrow.activeSelf);
        Assert.Equal(90f, arrowObj.transform.rotation.eulerAngles.y, 3);
        OSMMissionControl.StartMission(first);
        Frames(3);
        Assert.False(arrow.activeSelf);
        OSMMissionControl.CompleteMission();
        Frames(3);
        Assert.True(arrow.activeSelf);
        // After completing its mission giver 0 is skipped and the arrow turns to giver 1.
        Assert.Equal(180f, arrowObj.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void TimedMissionTurnsRedUnderThirtySecondsAndFailsAtZero()
    {
        Managers();
        GameObject go = Inactive("Timer");
        StikTimmerRed timer = go.AddComponent<StikTimmerRed>();
        Image image = go.AddComponent<Image>();
        timer.timmerImg = image;
        timer.timmerSliderTF = new GameObject("Slider").transform;
        go.SetActive(true);
        // A 35-second limit: after 5 one-second frames 30 s remain and the timer is still normal;
        // after 6, 29 remain and it pulses with green at 0.
        OSMMissionInfo info = new OSMMissionInfo { TimeLimit = 35f };
        OSMMissionControl.StartMission(info);
        Assert.True(QuestKosiliCtrl.I.haveMission);
        Frames(5, 1f);
        Assert.False(timer.timmerPulse);
        Assert.Equal(244f / 255f, image.color.g, 5);
        Frames(1, 1f);
        Assert.True(timer.timmerPulse);
        Assert.Equal(0f, image.color.g);
        Frames(28, 1f);
        Assert.True(QuestKosiliCtrl.I.haveMission);
        // The 35th second ends the mission as failed, returning the giver's info to Ready.
        Frames(1, 1f);
        Assert.Equal(OSMQuestGiverState.Ready, info.State);
        Assert.False(QuestKosiliCtrl.I.haveMission);
        // A fresh 60-second mission clears the pulse and resets the colour.
        OSMMissionControl.StartMission(new OSMMissionInfo { TimeLimit = 60f });
        Frames(1, 1f);
        Assert.False(timer.timmerPulse);
        Assert.Equal(230f / 255f, image.color.r, 5);
    }
}
