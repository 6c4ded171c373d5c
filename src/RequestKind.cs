/// <summary>
/// What a ScanRequest asks for; the requests name no kind yet.
/// </summary>
public enum RequestKind
{
}

/// <summary>
/// How far a ScanRequest reaches; optional on a request.
/// </summary>
public enum RequestScope
{
}
