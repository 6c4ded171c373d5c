public sealed class BoolChangedEventArgs : System.EventArgs
{
    private readonly bool value;

    /// <summary>
    /// The value is fixed at construction and cannot change afterwards.
    /// </summary>
    public BoolChangedEventArgs(bool value)
    {
        this.value = value;
    }
}
