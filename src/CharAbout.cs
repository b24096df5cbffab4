using UnityEngine;

/// <summary>
/// The character's own data; TF is its transform.
/// </summary>
public class CharAbout : MonoBehaviour
{
    public Transform TF { get { return transform; } }
}
