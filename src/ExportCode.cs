/// <summary>
/// How an export went, or the form it takes.
/// </summary>
public enum ExportCode
{
    Default,
    Success
}
