using System.Diagnostics.CodeAnalysis;

/// <summary>
/// This is a static class, so it has no instances or instance state.
/// </summary>
[SuppressMessage("ReSharper", "ArrangeObjectCreationWhenTypeNotEvident")]
[SuppressMessage("ReSharper", "ArrangeObjectCreationWhenTypeEvident")]
public static class PathGuard
{
}
