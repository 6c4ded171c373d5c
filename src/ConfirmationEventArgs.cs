/// <summary>
/// Event data holding one confirmation flag, set once by the constructor.
/// </summary>
public sealed class ConfirmationEventArgs : EventArgs
{
    private readonly bool _IsConfirmed;

    public ConfirmationEventArgs(bool isConfirmed)
    {
        _IsConfirmed = isConfirmed;
    }
}
