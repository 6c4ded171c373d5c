/// <summary>
/// What a cleanup rule does with what it finds.
/// </summary>
public enum CleanupAction
{
    Repair
}
