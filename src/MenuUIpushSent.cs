/// <summary>
/// Menu panels, Map and Settings, assigned to each panel's StikSentUI.
/// </summary>
public enum MenuUIpushSent
{
    Map,
    Settings
}
