/*
 * Keeps a private change handler, a view flag set and three access masks, two of them formed by
 * OR-ing one extra bit onto the first.
 */
using System;

public static class WindowFlagsHelper
{
    private static EventHandler changed;
    private static readonly Win32Native.ViewFlags viewFlags = Win32Native.ViewFlags.All;
    private static readonly int keyAllAccess = 0xF003F;
    private static readonly int keyAllAccess64 = keyAllAccess | 0x100;
    private static readonly int keyAllAccess32 = keyAllAccess | 0x200;
}
