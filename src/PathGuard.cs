using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

/// <summary>
/// This is a static class, so it has no instances or instance state.
/// </summary>
[SuppressMessage("ReSharper", "ArrangeObjectCreationWhenTypeNotEvident")]
[SuppressMessage("ReSharper", "ArrangeObjectCreationWhenTypeEvident")]
public static class PathGuard
{
    /// <summary>
    /// True when the folder is missing or its contents can be listed; false only for a folder that
    /// is there but may not be read.
    /// </summary>
    public static bool CanRead(string path)
    {
        if (!Directory.Exists(path))
        {
            return true;
        }
        try
        {
            _ = Directory.EnumerateFileSystemEntries(path).Any();
            return true;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
    }

    /// <summary>
    /// Saves the folder's access rules, then lets the current user read it. Returns the saved rules
    /// for RestoreAccess to put back, or null when the rules could not be changed (nothing to put
    /// back).
    /// </summary>
    public static DirectorySecurity? GrantRead(string path)
    {
        var folder = new DirectoryInfo(path);
        try
        {
            DirectorySecurity saved = folder.GetAccessControl(AccessControlSections.Access);
            DirectorySecurity granted = folder.GetAccessControl(AccessControlSections.Access);
            granted.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().User!, FileSystemRights.Read, AccessControlType.Allow));
            folder.SetAccessControl(granted);
            return saved;
        }
        catch (UnauthorizedAccessException)
        {
            return null;
        }
    }

    /// <summary>
    /// Puts back the access rules GrantRead saved. They are copied into a new object first: one read from
    /// disk and left unchanged would not be written.
    /// </summary>
    public static void RestoreAccess(string path, DirectorySecurity saved)
    {
        var restored = new DirectorySecurity();
        restored.SetSecurityDescriptorSddlForm(saved.GetSecurityDescriptorSddlForm(AccessControlSections.Access), AccessControlSections.Access);
        new DirectoryInfo(path).SetAccessControl(restored);
    }
}
