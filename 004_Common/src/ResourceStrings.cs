using System.Diagnostics;
using System.Globalization;
using System.Resources;

/// <summary>
/// Generated strongly typed resource wrapper; regenerating it overwrites manual edits.
/// </summary>
[global::System.CodeDom.Compiler.
 GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder",
               "15.0.0.0")]
[global::System.Diagnostics.
 DebuggerNonUserCode]
internal sealed class ResourceStrings
{
    /// <summary>
    /// Created lazily and shared by all callers; resourceCulture null means the current UI culture
    /// applies.
    /// </summary>
    private static ResourceManager
        resourceMan;

    private static CultureInfo
        resourceCulture;

    internal ResourceStrings()
    {
    }
}
