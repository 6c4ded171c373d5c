/*
 * Static defaults: view flags set to All, and an access mask with variants that add bits 0x100 and
 * 0x200.
 */
using System;

public static class NativeFlags
{
    private static EventHandler
        handler;

    private static readonly
        Win32Native.ViewFlags defaultFlags = Win32Native.ViewFlags.All;

    private static readonly
        int keyAllAccess = 983103,
        keyAllAccessWow64 = keyAllAccess | 0x100,
        keyAllAccessWow32 = keyAllAccess | 0x200;
}
