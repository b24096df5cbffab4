// Stand-in for the ad service (not its code): nothing is shown; each ad is logged and counted.
using UnityEngine;

public class AdGenerator
{
    public static readonly AdGenerator I = new AdGenerator();

    /// <summary>Set while the service's own ads wait; ShowAnyAD still shows.</summary>
    public bool Stop;
    public int Shown;

    public void ShowAnyAD(bool video, int place)
    {
        Shown++;
        Debug.Log("AdGenerator: ad " + Shown + " shown");
    }
}
