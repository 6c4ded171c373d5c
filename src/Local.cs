/// <summary>
/// The password manager's database file: its default name, and its extension, which the file also
/// keeps, encrypted, as the check of its master password.
/// </summary>
public static class Local
{
    public const string PasswordDatabaseExtension = ".mpdb";

    public const string PasswordDatabaseFileName = "Passwords" + PasswordDatabaseExtension;

    /// <summary>
    /// The manifest resource of ImageResources.DefaultIcon.
    /// </summary>
    public const string ACTION_EXIT_PNG = "_Mibetix.Images.action-exit.png";

    public const string TextExtension = ".txt";

    public const string UiFileName = "ui.bin";
}
