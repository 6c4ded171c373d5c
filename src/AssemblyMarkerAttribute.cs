/// <summary>
/// Marks a settings class whose values come from the assembly rather than from the settings file.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class AssemblyMarkerAttribute : Attribute
{
}
