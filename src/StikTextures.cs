using UnityEngine;

/// <summary>
/// Static access to the shared texture list; the last instance to wake wins.
/// </summary>
public class StikTextures : MonoBehaviour {
    public static StikTextures I;
    public Texture[] rend;

    void Awake() {
        I = this;
    }

}
