using UnityEngine;

/// <summary>
/// The walker's main controller: AI is the mover on the same object; IgnoreWalking is set while
/// something else steers it.
/// </summary>
public class WlkrMainCtrl : MonoBehaviour
{
    public ImprovedAICharacterControl AI;
    public bool IgnoreWalking;

    void Awake()
    {
        AI = GetComponent<ImprovedAICharacterControl>();
    }
}
