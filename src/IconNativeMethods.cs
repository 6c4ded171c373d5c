using System;
using System.Runtime.InteropServices;

internal static class IconNativeMethods
{
    /// <summary>
    /// user32 GetIconInfo: an icon's hotspot and its mask and colour bitmaps.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool GetIconInfo(IntPtr hIcon, out ViewState iconInfo);

    /// <summary>
    /// gdi32 DeleteObject: frees a bitmap handle, such as those GetIconInfo hands back.
    /// </summary>
    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool DeleteObject(IntPtr hObject);
}
