using UnityEngine;

/// <summary>
/// The weapon's scene data: AS is the AudioSource its sounds play on.
/// </summary>
public class WeapDatN : MonoBehaviour
{
    public AudioSource AS;
}
