using UnityEngine;

/// <summary>
/// Reports pointer down and up on the scene's buttons, each by its id.
/// </summary>
public class UIPointerDownUpElements : MonoBehaviour
{
    public event System.Action<int, bool> Callback;

    public void DownTrigger(int id)
    {
        if (Callback != null) Callback(id, true);
    }

    public void UpTrigger(int id)
    {
        if (Callback != null) Callback(id, false);
    }
}
