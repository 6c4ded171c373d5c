/// <summary>
/// Empty sealed internal class; it declares no fields, members or behavior.
/// </summary>
internal sealed class Placeholder
{
}
