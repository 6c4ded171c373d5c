/// <summary>
/// Declares no members, so it holds no state and no behavior.
/// </summary>
public static class ReflectionCache
{
}
