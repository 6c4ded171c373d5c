/*
 * Declares an empty sealed class whose only constructor just calls the object base constructor.
 */
#region CancelPolicy
internal sealed class CancelPolicy
{
    public CancelPolicy() : base()
    {
    }
}
#endregion
