using System.Security.Principal;

/// <summary>
/// Static holder with no members.
/// </summary>
public static class ProcessLauncher
{
}
