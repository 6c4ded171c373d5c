using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Imaging;

#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
using FileVersionInfo = System.Diagnostics.FileVersionInfo;
[AssemblyMarker]
public static class Global
{
    private static readonly string _location;
    private static readonly FileVersionInfo _fileVersionInfo;

    /// <summary>
    /// The product's names, version and icon come from the program file; its addresses from the
    /// assembly's metadata of the same names (set in the project file).
    /// </summary>
    static Global()
    {
        // When ProcessPath is null, the assembly's own location is used.
        _location = System.Environment.ProcessPath ?? typeof(Global).Assembly.Location;
        _fileVersionInfo = FileVersionInfo.GetVersionInfo(_location);
        FullPath = _location;
        Name = _fileVersionInfo.ProductName;
        Version = _fileVersionInfo.ProductVersion;
        Copyright = _fileVersionInfo.LegalCopyright;
        // The BitmapSource is created before the using block disposes the extracted Icon; a file
        // with no associated icon leaves Icon null.
        using (var icon = System.Drawing.Icon.ExtractAssociatedIcon(_location))
        {
            Icon = icon is null ? null : System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(icon.Handle, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        // Keys are matched to property names through nameof, and a missing key gives null.
        // ToDictionary throws on a duplicate key, which would make the type fail to initialize.
        var metadata = typeof(Global).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().ToDictionary(attribute => attribute.Key, attribute => attribute.Value);
        Web = metadata.GetValueOrDefault(nameof(Web));
        WebUrl = metadata.GetValueOrDefault(nameof(WebUrl));
        PayPal = metadata.GetValueOrDefault(nameof(PayPal));
        PayPalUrl = metadata.GetValueOrDefault(nameof(PayPalUrl));
        Email = metadata.GetValueOrDefault(nameof(Email));
        EmailTo = metadata.GetValueOrDefault(nameof(EmailTo));
        DownloadUrl = metadata.GetValueOrDefault(nameof(DownloadUrl));
    }

    public static string Name { get; private set; }

    public static string FullPath { get; private set; }

    public static BitmapSource Icon { get; private set; }

    public static string Version { get; private set; }

    public static string Copyright { get; private set; }

    public static string Web { get; private set; }
    public static string WebUrl { get; private set; }

    /// <summary>
    /// Only "en-US", compared ignoring case, selects the first segment; "EN-us" selects it too,
    /// while any other value, including the empty default, selects the second.
    /// </summary>
    public static string DonateUrl => WebUrl + "/" + (General.Language.Equals("en-US",
                                          System.StringComparison.OrdinalIgnoreCase)
        ? "- English"
        : "- Spanish") + "- Donate";

    public static string PayPal { get; private set; }
    public static string PayPalUrl { get; private set; }

    public static string Email { get; private set; }
    public static string EmailTo { get; private set; }

    public static string DownloadUrl { get; private set; }

    public static string Support => Web + "/" + (General.Language.Equals("en-US",
                                          System.StringComparison.OrdinalIgnoreCase)
        ? "- English"
        : "- Spanish") + "- Support";

    public static string SupportUrl => WebUrl + "/" + (General.Language.Equals("en-US",
                                               System.StringComparison.OrdinalIgnoreCase)
        ? "- English"
        : "- Spanish") + "- Support";
}
}
