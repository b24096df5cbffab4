/*
 * A coroutine checks every frame whether QuestKosiliCtrl reports an active mission. With no
 * mission, it points CheckPointArrow at the first quest giver whose state is Ready, preferring
 * giver 0. When a mission becomes active, it removes that arrow.
 */
using UnityEngine;
using System.Collections;
using OSM;

public class StikGiverArrow : MonoBehaviour 
{
    public GameObject[] giversObj = new GameObject[2];
    public Transform[] giversTF = new Transform[2];
    private OSMQuestGiver[] giversData = new OSMQuestGiver[2];
    private Transform targetGiverTF;
    public bool arrowCreated;
    public bool arrowEnabled;

    void Start()
    {
        // Needs both giversObj entries assigned. The transforms set in the inspector are replaced
        // by those objects' own transforms.
        giversData[0] = giversObj[0].GetComponent<OSMQuestGiver>();
        giversData[1] = giversObj[1].GetComponent<OSMQuestGiver>();
        giversTF[0] = giversObj[0].GetComponent<Transform>();
        giversTF[1] = giversObj[1].GetComponent<Transform>();
        StartCoroutine(UpdCor());
    }

    IEnumerator UpdCor()
    {
        while (true)
        {
            // Yielding first means the first check happens on the next frame.
            yield return null;
            if (QuestKosiliCtrl.I.haveMission)
            {
                TryOffArrow();
            }
            else if (!QuestKosiliCtrl.I.haveMission)
            {
                TryCreateArrow();
            }
        }
    }

    void TryCreateArrow()
    {
        // Once an arrow exists it is not retargeted, even if that giver stops being Ready, until
        // TryOffArrow clears the flags.
        if(arrowCreated || arrowEnabled)
        {
            return;
        }
        if (giversData[0].Info.State == OSMQuestGiverState.Ready)
        {
            targetGiverTF = giversTF[0];
            CheckPointArrow.Instance.AddTarget(targetGiverTF);
            arrowCreated = true;
            arrowEnabled = true;
            return;
        }
        if (giversData[1].Info.State == OSMQuestGiverState.Ready)
        {
            targetGiverTF = giversTF[1];
            CheckPointArrow.Instance.AddTarget(targetGiverTF);
            arrowCreated = true;
            arrowEnabled = true;
            return;
        }
    }

    void TryOffArrow()
    {
        if (!arrowEnabled)
        {
            return;
        }
        // Removes the same transform that was added, which targetGiverTF keeps.
        CheckPointArrow.Instance.Remove(targetGiverTF);
        arrowEnabled = false;
        arrowCreated = false;
    }

}
