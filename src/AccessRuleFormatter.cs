/// <summary>
/// Stateless formatter with only a public default constructor.
/// </summary>
public sealed class AccessRuleFormatter
{
    #region Constructor(s)

    public AccessRuleFormatter() { }

    #endregion
}
