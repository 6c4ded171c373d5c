/*
 * Sets up a store of the password-database type from a file path and a password held in a
 * SecureString. The password is copied into ReadableArchiveFilePassword only while
 * InitPasswordAdvancedProperties runs. The property is then blanked, the native copy is zeroed and
 * freed, and a garbage collection is forced. CompleteInitialization runs only after that.
 */
using System;
using System.IO;

public sealed partial class SecuredFileSource : ScanBase
{
    private readonly string fileTypeName = string.Empty;

    public SecuredFileSource(string filePath, System.Security.SecureString? password)
    {
        // An empty path keeps the base folder, and a path with no directory part gives an empty
        // folder.
        this.ArchiveFolder = string.IsNullOrEmpty(filePath) ? this.ArchiveFolder : Path.GetDirectoryName(filePath) ?? string.Empty;
        this.ArchiveFileName = string.IsNullOrEmpty(filePath) ? Local.PasswordDatabaseFileName : Path.GetFileName(filePath) ?? string.Empty;
        this.Extension = Local.PasswordDatabaseExtension;
        this.fileTypeName = StringLookup.Get(-1834245918);
        this.SignatureFieldString = Local.PasswordDatabaseExtension;
        this.Comment = string.Empty;
        this.IsReadable = true;
        IntPtr valuePtr = IntPtr.Zero;
        try
        {
            // A null password makes this call throw, so the finally block still runs and
            // CompleteInitialization is never reached.
            valuePtr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(password);
            this.ReadableArchiveFilePassword = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(valuePtr);
            this.InitPasswordAdvancedProperties();
        }
        finally
        {
            // This runs even if the initialization throws, so the plain copy never outlives the
            // constructor.
            this.ReadableArchiveFilePassword = string.Empty;
            if (valuePtr != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(valuePtr);
            }

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        this.CompleteInitialization();
    }
}
