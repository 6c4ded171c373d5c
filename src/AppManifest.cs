using System;

/// <summary>
///     Provides information about the item in history.
/// </summary>
public sealed class AppManifest
{
    /// <summary>
    ///     Gets or sets the name of the application.
    /// </summary>
    /// <value>The default value is <see cref="String.Empty"/>.</value>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the application signature.
    /// </summary>
    /// <value>The default value is <see cref="String.Empty"/>.</value>
    public string Application { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the installer signature.
    /// </summary>
    /// <value>The default value is <see cref="String.Empty"/>.</value>
    public string Installer { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the version number of the application.
    /// </summary>
    /// <value>The default value is <see cref="String.Empty"/>.</value>
    public string Version { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the item type.
    /// </summary>
    /// <value>The default value is <see cref="ProgramType.Uninstall"/>.</value>
    public ProgramType Type { get; set; } = ProgramType.Uninstall;

    /// <summary>
    ///     Gets or sets the hash value.
    /// </summary>
    /// <value>The default value is <see cref="String.Empty"/>.</value>
    public string Hash { get; set; } = string.Empty;
}
