// Stand-in for the analytics service (not its code): each message is logged and kept in Sent.
using System.Collections.Generic;
using UnityEngine;

public static class UserAnalytics
{
    public static readonly List<string> Sent = new List<string>();

    public static void PushMessageSent(string message)
    {
        Sent.Add(message);
        Debug.Log("UserAnalytics: " + message);
    }
}
