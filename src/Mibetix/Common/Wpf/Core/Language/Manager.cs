using System.IO;

namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Fills the texts of this namespace from the language that the settings name.
/// </summary>
public static class Manager
{
    private static readonly string _languagesPath = DictionaryExtensions.GetDataFolder() + "Languages";

    /// <summary>
    /// Reads Languages/&lt;General.Language&gt;.json in the data folder: one object per text class,
    /// named after it, with a member per text. With no language set, no such file or a file that
    /// cannot be read, every text keeps the value it has.
    /// </summary>
    public static void Load()
    {
        string language = Configuration.General.Language;
        if (string.IsNullOrEmpty(language)) return;

        JsonSettings.TryLoad(Path.Combine(_languagesPath, language + ".json"), ConfigTypeResolver.Resolve(typeof(Manager)));
    }
}
