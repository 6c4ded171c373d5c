/*
 * Event data that carries one flag, set once at construction and not changed afterwards.
 */
using System;
using System.Management;

public sealed class BoolChangedEventArgs : EventArgs
{
    private readonly bool _DriveAdded;

    public BoolChangedEventArgs(bool isAdded)
    {
        _DriveAdded = isAdded;
    }
}
