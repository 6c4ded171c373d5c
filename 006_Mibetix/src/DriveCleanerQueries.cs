/// <summary>
/// Static class with no members, so it cannot be instantiated or inherited.
/// </summary>
public static class DriveCleanerQueries
{
}
