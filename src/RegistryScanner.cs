/// <summary>
/// An empty static class that declares no members or state.
/// </summary>
public static class RegistryScanner
{
}
