using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;

/// <summary>
/// What the shell opens for a path: its folder, its properties, the registry editor on a key.
/// </summary>
public static class ProcessLauncher
{
    /// <summary>
    /// Shell-opens the target: a file with its program, an address in the browser.
    /// </summary>
    public static void Open(string target) => Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });

    /// <summary>
    /// Opens the path's folder in Explorer with the path selected.
    /// </summary>
    public static void OpenLocation(string path) => Process.Start("explorer.exe", $"/select,\"{path}\"");

    /// <summary>
    /// Opens the registry editor on the key: the editor opens the key it last showed.
    /// </summary>
    public static void OpenRegistryEditor(string keyPath)
    {
        using (var applet = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Applets\Regedit"))
        {
            applet.SetValue("LastKey", keyPath);
        }

        Process.Start(new ProcessStartInfo("regedit.exe") { UseShellExecute = true });
    }

    /// <summary>
    /// Shows the shell's properties window of the path.
    /// </summary>
    public static void ShowProperties(string path)
    {
        var info = new ShellExecuteInfo
        {
            Size = Marshal.SizeOf<ShellExecuteInfo>(),
            Mask = SeeMaskInvokeIdList,
            Verb = "properties",
            File = path,
            Show = 5
        };
        ShellExecuteEx(ref info);
    }

    private const int SeeMaskInvokeIdList = 0x0000000C;

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct ShellExecuteInfo
    {
        public int Size;
        public int Mask;
        public IntPtr Window;
        public string Verb;
        public string File;
        public string Parameters;
        public string Directory;
        public int Show;
        public IntPtr InstanceApplication;
        public IntPtr IdList;
        public string Class;
        public IntPtr ClassKey;
        public int HotKey;
        public IntPtr Icon;
        public IntPtr Process;
    }

    [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool ShellExecuteEx(ref ShellExecuteInfo info);

}
