using UnityEngine;

/// <summary>
/// The car: its health, which damage takes off down to 0.
/// </summary>
public class CrLScrN : MonoBehaviour
{
    public float Health = 100f;

    public void SetDamage(float damage)
    {
        Health -= damage;
        if (Health < 0f) Health = 0f;
    }
}
