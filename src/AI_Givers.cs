/*
 * Keeps a character near its start point. Each frame it measures the squared distance from
 * startPos; when the character strays, it sends the walker AI back toward startPos, and once it is
 * close again it stops the AI and faces target. The moveToPos flag makes GoPos and Stop each run
 * only once per trip.
 */
using UnityEngine;

public class AI_Givers : MonoBehaviour
{
    public Transform startPos;
    public Transform target;
    private CharAbout character;
    private Transform giverPos;
    private WlkrMainCtrl walker;
    float dist;
    private bool moveToPos;

    private void Awake()
    {
        character = GetComponent<CharAbout>();
        walker = GetComponent<WlkrMainCtrl>();
        giverPos = character.TF;
        moveToPos = false;
    }

    void Update()
    {
        Vector3 posStart = startPos.position;
        Vector3 vgiver = giverPos.position;
        // This is the squared distance, so the limits 2.5 and 1.6 below are about 1.58 and 1.26
        // units. The gap between them keeps the character from switching between walking and
        // stopping at a single boundary.
        dist = (vgiver.x - posStart.x) * (vgiver.x - posStart.x) + (vgiver.y - posStart.y) * (vgiver.y - posStart.y) + (vgiver.z - posStart.z) * (vgiver.z - posStart.z); 

        if (dist > 2.5f && !moveToPos)
        {
            moveToPos = true;
            GoPos();
            return;
        }
        if (dist < 1.6f && moveToPos)
        {
            moveToPos = false;
            Stop();
            return;
        }
    }

    private void GoPos()
    {
        walker.AI.AITypeTarget = ImprovedAICharacterControl.TypeAITarget.Static;
        walker.AI.SetTarget(startPos);
        walker.IgnoreWalking = true;
        walker.AI.autoStopDisable = true;
        walker.AI.TypeMove = MovementType.Walk;
        walker.AI.Move();
    }

    private void Stop()
    {
        walker.AI.TypeMove = MovementType.Idle;
        walker.AI.Stop();
        // Target's x and z are paired with the character's own y, so LookAt only turns it about
        // the vertical axis.
        Vector3 lookZone = new Vector3(target.position.x, character.TF.position.y, target.position.z);
        character.TF.LookAt(lookZone);
    }
}
