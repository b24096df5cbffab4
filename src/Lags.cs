/*
 * Removes itself in Start, so its fields can be read only before the first frame.
 */
using UnityEngine;

public class Lags : MonoBehaviour {
    public bool IsLags;
    public int Count;
    public bool IsSpeedTime;
    public float TimeScale = 1.0f;

    void Start () {
        Destroy(this);
    }
}
