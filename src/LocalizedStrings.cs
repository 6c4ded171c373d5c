[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode]
internal sealed class LocalizedStrings
{
    private static System.Resources.ResourceManager resourceManager;
    private static System.Globalization.CultureInfo resourceCulture;

    internal LocalizedStrings()
    {
    }
}
