/*
 * Event arguments holding one boolean state, fixed when constructed.
 */
using System;

public sealed class StateChangedEventArgs : EventArgs
{
    private readonly bool state;

    public StateChangedEventArgs(bool state)
    {
        this.state = state;
    }
}
