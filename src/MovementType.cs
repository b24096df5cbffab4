/// <summary>
/// Only Walk makes ImprovedAICharacterControl move; Idle, the default, keeps it still.
/// </summary>
public enum MovementType
{
    Idle,
    Walk
}
