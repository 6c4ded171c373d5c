using System.Text;
using System.Windows.Media.Imaging;

using Microsoft.Win32;

/// <summary>
///     Provides information about application uninstaller.
/// </summary>
public sealed partial class DialogArgs : IEquatable<DialogArgs>
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="DialogArgs" /> class.
    /// </summary>
    public DialogArgs()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="DialogArgs" /> class.
    /// </summary>
    /// <param name="type">Type of application.</param>
    /// <param name="isProtected">A value indicating whether an application is protected.</param>
    /// <param name="name">Name of application.</param>
    /// <param name="version">Version number of application.</param>
    /// <param name="publisher">Publisher of application.</param>
    /// <param name="installDate">Installation date of application.</param>
    /// <param name="installLocation">Installation location of application.</param>
    /// <param name="displayIcon">The path of application icon.</param>
    /// <param name="icon">The application icon.</param>
    /// <param name="size">Size of the application.</param>
    private DialogArgs(UninstallSource type, bool isProtected, string name, string version,
        string publisher, DateTime? installDate, string installLocation, string displayIcon, BitmapSource icon,
        long size) {
        // Only these ten values are set here. Every other property keeps its initializer: strings
        // stay empty, IsWindowsInstaller stays false, and RegistryHive and RegistryView keep the
        // default value of their enum types.
        UninstallType = type;
        IsProtected = isProtected;
        Name = name;
        Version = version;
        Publisher = publisher;
        InstallDate = installDate;
        InstallLocation = installLocation;
        DisplayIcon = displayIcon;
        Icon = icon;
        Size = size;
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="DialogArgs" /> class.
    /// </summary>
    /// <param name="type">Type of application.</param>
    /// <param name="isProtected">A value indicating whether an application is protected.</param>
    /// <param name="name">Name of application.</param>
    /// <param name="version">Version number of application.</param>
    /// <param name="publisher">Publisher of application.</param>
    /// <param name="installDate">Installation date of application.</param>
    /// <param name="installLocation">Installation location of application.</param>
    /// <param name="displayIcon">The path of application icon.</param>
    /// <param name="icon">The application icon.</param>
    /// <param name="size">Size of the application.</param>
    /// <param name="packageName">Name of the package.</param>
    /// <param name="packageFamilyName">Name of the package family.</param>
    private DialogArgs(UninstallSource type, bool isProtected, string name, string version,
        string publisher, DateTime? installDate, string installLocation, string displayIcon, BitmapSource icon,
        string packageName, string packageFamilyName, long size) : this(type, isProtected, name, version,
        publisher, installDate, installLocation, displayIcon, icon, size) {
        // The chained constructor has already set the ten shared values. Only the package names
        // are added, so registry members such as UninstallString and RegistryKey remain empty.
        PackageName = packageName;
        PackageFamilyName = packageFamilyName;
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="DialogArgs" /> class.
    /// </summary>
    /// <param name="type">Type of application.</param>
    /// <param name="isProtected">A value indicating whether an application is protected.</param>
    /// <param name="isWindowsInstaller"><see langword="true"/> if the application is installed by Windows Installer; otherwise, <see langword="false"/>.</param>
    /// <param name="name">Name of application.</param>
    /// <param name="version">Version number of application.</param>
    /// <param name="publisher">Publisher of application.</param>
    /// <param name="installDate">Installation date of application.</param>
    /// <param name="installLocation">Installation location of application.</param>
    /// <param name="installSource">The installation source of application.</param>
    /// <param name="displayIcon">The path of application icon.</param>
    /// <param name="productIcon">The path of application icon reported by the package manager.</param>
    /// <param name="icon">The application icon.</param>
    /// <param name="localPackage">The path of the msi package in the %WINDIR%\Installer folder.</param>
    /// <param name="size">Size of the application.</param>
    /// <param name="uninstallString">The string to execute to uninstall the application.</param>
    /// <param name="quietUninstallString">
    ///     The silent string to execute to uninstall the application.
    /// </param>
    /// <param name="modifyPath">The path of the Add/Remove Programs application.</param>
    /// <param name="registryHive">
    ///     Specifies the registry hive to open on the local system.
    /// </param>
    /// <param name="registryKey">Specifies the registry key.</param>
    /// <param name="registryView">
    ///     Specifies the <see cref="RegistryView" /> to access on a 64-bit operating system.
    /// </param>
    private DialogArgs(UninstallSource type, bool isProtected, bool isWindowsInstaller, string name,
        string version, string publisher, DateTime? installDate, string installLocation, string installSource,
        string displayIcon, string productIcon, BitmapSource icon, string localPackage, long size,
        string uninstallString, string quietUninstallString, string modifyPath, RegistryHive registryHive,
        string registryKey, RegistryView registryView) : this(type, isProtected, name, version, publisher,
        installDate, installLocation, displayIcon, icon, size) {
        // Runs after the chained constructor has set the ten shared values. PackageName and
        // PackageFamilyName are not taken here and stay empty.
        IsWindowsInstaller = isWindowsInstaller;
        InstallSource = installSource;
        ProductIcon = productIcon;
        LocalPackage = localPackage;
        UninstallString = uninstallString;
        QuietUninstallString = quietUninstallString;
        ModifyPath = modifyPath;
        RegistryHive = registryHive;
        RegistryKey = registryKey;
        RegistryView = registryView;
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="DialogArgs" /> class.
    /// </summary>
    /// <param name="uninstall">The uninstaller from which to copy.</param>
    private DialogArgs(DialogArgs uninstall) {
        // Copies all 22 properties one by one. A property added to the class must also be copied
        // here and compared in Equals and GetHashCode, or copies will differ from their source.
        // Icon is a reference, so the copy and the source share one bitmap object.
        UninstallType = uninstall.UninstallType;
        IsProtected = uninstall.IsProtected;
        IsWindowsInstaller = uninstall.IsWindowsInstaller;
        Name = uninstall.Name;
        Version = uninstall.Version;
        Publisher = uninstall.Publisher;
        InstallDate = uninstall.InstallDate;
        InstallLocation = uninstall.InstallLocation;
        InstallSource = uninstall.InstallSource;
        DisplayIcon = uninstall.DisplayIcon;
        ProductIcon = uninstall.ProductIcon;
        Icon = uninstall.Icon;
        LocalPackage = uninstall.LocalPackage;
        PackageName = uninstall.PackageName;
        PackageFamilyName = uninstall.PackageFamilyName;
        Size = uninstall.Size;
        UninstallString = uninstall.UninstallString;
        QuietUninstallString = uninstall.QuietUninstallString;
        ModifyPath = uninstall.ModifyPath;
        RegistryHive = uninstall.RegistryHive;
        RegistryKey = uninstall.RegistryKey;
        RegistryView = uninstall.RegistryView;
    }

    /// <summary>
    ///     Gets or sets type of application.
    /// </summary>
    public UninstallSource UninstallType { get; set; } = UninstallSource.Registry;

    /// <summary>
    ///     Gets or sets a value indicating whether an application is protected.
    /// </summary>
    public bool IsProtected { get; set; }

    /// <summary>
    ///     Gets or sets a value indicating whether an application is installed by Windows Installer.
    /// </summary>
    public bool IsWindowsInstaller { get; set; }

    /// <summary>
    ///     Gets or sets the name of the application.
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the version number of the application.
    /// </summary>
    public string Version { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the publisher of application.
    /// </summary>
    public string Publisher { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the installation date of application.
    /// </summary>
    public DateTime? InstallDate { get; set; }

    /// <summary>
    ///     Gets or sets the installation location of application.
    /// </summary>
    public string InstallLocation { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the installation source of application.
    /// </summary>
    public string InstallSource { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the path of display icon file.
    /// </summary>
    public string DisplayIcon { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the path of display icon reported by the package manager.
    /// </summary>
    public string ProductIcon { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the uninstall application icon than reported by <see cref="ProductIcon" /> and
    ///     <see cref="DisplayIcon" />
    /// </summary>
    public BitmapSource? Icon { get; set; }

    /// <summary>
    ///     Gets or sets the path of the msi package in the %WINDIR%\Installer folder.
    /// </summary>
    public string LocalPackage { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the name of the app package.
    /// </summary>
    public string PackageName { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the package family name of the app package.
    /// </summary>
    public string PackageFamilyName { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the size of the application.
    /// </summary>
    public long Size { get; set; }

    /// <summary>
    ///     Gets or sets the string to execute to uninstall the application.
    /// </summary>
    public string UninstallString { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the silent string to execute to uninstall the application.
    /// </summary>
    public string QuietUninstallString { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the path of the Add/Remove Programs application.
    /// </summary>
    public string ModifyPath { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the <see cref="RegistryHive" /> that application key belongs to.
    /// </summary>
    public RegistryHive RegistryHive { get; set; }

    /// <summary>
    ///     Gets or sets the registry key belongs application.
    /// </summary>
    /// <remarks>The key is the absolute path of the registry.</remarks>
    public string RegistryKey { get; set; } = string.Empty;

    /// <summary>
    ///     Gets or sets the <see cref="RegistryView" /> to access on a 64-bit operating system.
    ///     <para>The value of this property specifies whether to access a 32-bit registry or 64-bit registry.</para>
    /// </summary>
    public RegistryView RegistryView { get; set; }

    /// <inheritdoc />
    public override string ToString()
    {
        // PrintMembers lives in another part of the class. Its output goes between "DialogArgs { "
        // and "}". For example, the result is "DialogArgs { }" when it appends nothing and returns
        // false. When it returns true, a space is inserted before the closing brace.
        StringBuilder builder = new(nameof(DialogArgs));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        // Null, and any object that is not a DialogArgs, becomes null through the as cast and so
        // compares unequal.
        return Equals(obj as DialogArgs);
    }

    /// <inheritdoc />
    public bool Equals(DialogArgs? other)
    {
        // The reference check short-cuts the member comparisons. Strings compare ordinally and
        // case-sensitively, so "App" and "app" differ. Two null install dates are equal, but a
        // null date and a set date are not. Every member compared here must also be hashed in
        // GetHashCode, so that equal objects keep equal hashes.
        return (object)this == other ||
               other is not null
               && this.GetType() == other.GetType()
               && EqualityComparer<UninstallSource>.Default.Equals(UninstallType, other.UninstallType)
               && EqualityComparer<bool>.Default.Equals(IsProtected, other.IsProtected)
               && EqualityComparer<bool>.Default.Equals(IsWindowsInstaller, other.IsWindowsInstaller)
               && EqualityComparer<string>.Default.Equals(Name, other.Name)
               && EqualityComparer<string>.Default.Equals(Version, other.Version)
               && EqualityComparer<string>.Default.Equals(Publisher, other.Publisher)
               && EqualityComparer<DateTime?>.Default.Equals(InstallDate, other.InstallDate)
               && EqualityComparer<string>.Default.Equals(InstallLocation, other.InstallLocation)
               && EqualityComparer<string>.Default.Equals(InstallSource, other.InstallSource)
               && EqualityComparer<string>.Default.Equals(DisplayIcon, other.DisplayIcon)
               && EqualityComparer<string>.Default.Equals(ProductIcon, other.ProductIcon)
               && EqualityComparer<BitmapSource?>.Default.Equals(Icon, other.Icon)
               && EqualityComparer<string>.Default.Equals(LocalPackage, other.LocalPackage)
               && EqualityComparer<string>.Default.Equals(PackageName, other.PackageName)
               && EqualityComparer<string>.Default.Equals(PackageFamilyName, other.PackageFamilyName)
               && EqualityComparer<long>.Default.Equals(Size, other.Size)
               && EqualityComparer<string>.Default.Equals(UninstallString, other.UninstallString)
               && EqualityComparer<string>.Default.Equals(QuietUninstallString, other.QuietUninstallString)
               && EqualityComparer<string>.Default.Equals(ModifyPath, other.ModifyPath)
               && EqualityComparer<RegistryHive>.Default.Equals(RegistryHive, other.RegistryHive)
               && EqualityComparer<string>.Default.Equals(RegistryKey, other.RegistryKey)
               && EqualityComparer<RegistryView>.Default.Equals(RegistryView, other.RegistryView);
    }

    /// <inheritdoc />
    public static bool operator !=(DialogArgs? left, DialogArgs? right)
    {
        // Defined through == so that the two operators always agree.
        return !(left == right);
    }

    /// <inheritdoc />
    public static bool operator ==(DialogArgs? left, DialogArgs? right)
    {
        // The cast to object makes the first test a reference comparison instead of calling this
        // operator again. Two nulls are equal, and a null left side with a non-null right side is
        // unequal.
        return (object?)left == right || left is not null && left.Equals(right);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Combines the type with the same members that Equals compares. The multiply-and-add
        // relies on unchecked int arithmetic, where overflow wraps; checked arithmetic would throw
        // here. All properties have public setters, so changing one after the instance is stored
        // as a dictionary key or set element leaves it under its old hash.
        int hashCode = EqualityComparer<Type>.Default.GetHashCode(GetType());
        hashCode = (hashCode * -1521134295) + EqualityComparer<UninstallSource>.Default.GetHashCode(UninstallType);
        hashCode = (hashCode * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(IsProtected);
        hashCode = (hashCode * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(IsWindowsInstaller);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Name);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Version);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Publisher);
        hashCode = (hashCode * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(InstallDate);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(InstallLocation);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(InstallSource);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(DisplayIcon);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ProductIcon);
        // The null-forgiving operator only silences the nullable warning. A null Icon hashes to 0
        // through the default comparer.
        hashCode = (hashCode * -1521134295) + EqualityComparer<BitmapSource?>.Default.GetHashCode(Icon!);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(LocalPackage);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(PackageName);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(PackageFamilyName);
        hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(Size);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(UninstallString);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(QuietUninstallString);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ModifyPath);
        hashCode = (hashCode * -1521134295) + EqualityComparer<RegistryHive>.Default.GetHashCode(RegistryHive);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(RegistryKey);
        hashCode = (hashCode * -1521134295) + EqualityComparer<RegistryView>.Default.GetHashCode(RegistryView);

        return hashCode;
    }

    /// <summary>
    ///     Appends the members as a record prints them: "Name = value", separated by commas.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("UninstallType = ").Append(UninstallType).Append(", IsProtected = ").Append(IsProtected)
            .Append(", IsWindowsInstaller = ").Append(IsWindowsInstaller).Append(", Name = ").Append(Name)
            .Append(", Version = ").Append(Version).Append(", Publisher = ").Append(Publisher)
            .Append(", InstallDate = ").Append(InstallDate).Append(", InstallLocation = ").Append(InstallLocation)
            .Append(", InstallSource = ").Append(InstallSource).Append(", DisplayIcon = ").Append(DisplayIcon)
            .Append(", ProductIcon = ").Append(ProductIcon).Append(", Icon = ").Append(Icon)
            .Append(", LocalPackage = ").Append(LocalPackage).Append(", PackageName = ").Append(PackageName)
            .Append(", PackageFamilyName = ").Append(PackageFamilyName).Append(", Size = ").Append(Size)
            .Append(", UninstallString = ").Append(UninstallString).Append(", QuietUninstallString = ").Append(QuietUninstallString)
            .Append(", ModifyPath = ").Append(ModifyPath).Append(", RegistryHive = ").Append(RegistryHive)
            .Append(", RegistryKey = ").Append(RegistryKey).Append(", RegistryView = ").Append(RegistryView);
        return true;
    }
}
