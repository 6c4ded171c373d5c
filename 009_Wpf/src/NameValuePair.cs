/// <summary>
/// Name and value are fixed at construction and cannot be changed afterwards.
/// </summary>
public sealed class NameValuePair
{
    private readonly string _name;
    private readonly string _value;

    public NameValuePair(string name, string value)
    {
        _name = name;
        _value = value;
    }
}
