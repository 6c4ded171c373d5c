/// <summary>
/// Representa una petición de escaneo.
/// </summary>
public sealed partial record ScanRequest
{
    /// <summary>
    /// Describes a scan request by name, kind, optional payload and optional scope. Setters are
    /// private, so values come from the private constructor or stay at their defaults, such as an
    /// empty name.
    /// </summary>
    private RequestKind _kind;
    private object _payload;
    private RequestScope? _scope;
    private string _name = string.Empty;

    public ScanRequest()
    {
    }

    /// <summary>
    /// Payload and scope default to null, so a caller can give just a name and a kind.
    /// </summary>
    private ScanRequest(string name, RequestKind kind, object payload = null, RequestScope? scope = default)
    {
        Name = name;
        Kind = kind;
        Payload = payload;
        Scope = scope;
    }

    public string Name { get => _name; private set => _name = value; }

    public RequestKind Kind { get => _kind; private set => _kind = value; }

    public object Payload { get => _payload; private set => _payload = value; }

    public RequestScope? Scope { get => _scope; private set => _scope = value; }
}
