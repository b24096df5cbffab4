// Stand-in for the ad service (not its code): nothing is shown; each ad is logged and counted.
using UnityEngine;

public class AdGenerator
{
    public static readonly AdGenerator I = new AdGenerator();

    /// <summary>Pauses the service's own ad timer; ShowAnyAD still shows.</summary>
    public bool Stop;
    public int Shown;

    public void ShowAnyAD(bool video, int place)
    {
        Shown++;
        Debug.Log("AdGenerator: ad " + Shown + " shown");
    }
}
