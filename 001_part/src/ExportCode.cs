/// <summary>
/// The code an export file carries. A new export holds Success, which the export settings call
/// Default.
/// </summary>
public enum ExportCode
{
    Success,
    Default = Success
}
