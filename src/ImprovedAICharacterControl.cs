using UnityEngine;

/// <summary>
/// Walks its object toward the target after Move, facing the way it goes, until Stop or, unless
/// autoStopDisable is set, until it arrives.
/// </summary>
public class ImprovedAICharacterControl : MonoBehaviour
{
    public enum TypeAITarget
    {
        Static
    }

    public TypeAITarget AITypeTarget;
    public bool autoStopDisable;
    public MovementType TypeMove;
    private const float WalkSpeed = 1.5f;
    private Transform target;
    private bool moving;

    public void SetTarget(Transform target)
    {
        this.target = target;
    }

    public void Move()
    {
        moving = true;
    }

    public void Stop()
    {
        moving = false;
    }

    void Update()
    {
        if (!moving || TypeMove != MovementType.Walk)
        {
            return;
        }
        Vector3 goal = target.position;
        transform.LookAt(new Vector3(goal.x, transform.position.y, goal.z));
        transform.position = Vector3.MoveTowards(transform.position, goal, WalkSpeed * Time.deltaTime);
        if (!autoStopDisable && Vector3.Distance(transform.position, goal) == 0f)
        {
            Stop();
        }
    }
}
