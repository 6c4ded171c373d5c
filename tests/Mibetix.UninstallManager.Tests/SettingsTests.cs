/*
 * Checks how Manager loads and saves the settings file. Values in the file set the static settings
 * classes, and section and property names are matched regardless of case. Properties missing from
 * the file keep their current values. A missing or unreadable file is replaced by the current
 * values. Save writes only when a value changed, unless it is forced. An edit made to the file on
 * disk is loaded again while the program runs.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Mibetix.Common.Wpf.Core.Configuration;
using Xunit;
using static TestFolder;
using UninstallManagerSettings = Mibetix.Common.Wpf.Core.Configuration.UninstallManager;

public class SettingsTests
{
    /// <summary>
    /// Parses the saved file anew at each call and returns one property of one section.
    /// </summary>
    private static JsonElement Saved(string className, string property) =>
        JsonDocument.Parse(File.ReadAllText(SettingsFile)).RootElement.GetProperty(className).GetProperty(property);

    [Fact]
    public void Load_reads_the_settings_file_into_the_settings_classes()
    {
        Settle();
        // The names of the second section are written in lower case to show that they still reach
        // UninstallManager.
        Replace(SettingsFile, """{ "General": { "Language": "de-DE", "IsBackupEnabled": false }, "uninstallmanager": { "istracescanenabled": false } }""");
        General.Language = string.Empty;
        General.IsBackupEnabled = true;
        UninstallManagerSettings.IsTraceScanEnabled = true;
        // IsTraceDeleteEnabled is not in the file, so after Load it must still hold the true set
        // here.
        UninstallManagerSettings.IsTraceDeleteEnabled = true;

        Manager.Load();

        Assert.Equal("de-DE", General.Language);
        Assert.False(General.IsBackupEnabled);
        Assert.False(UninstallManagerSettings.IsTraceScanEnabled);
        Assert.True(UninstallManagerSettings.IsTraceDeleteEnabled);
    }

    [Fact]
    public void Load_writes_the_current_values_when_there_is_no_file()
    {
        Settle();
        Remove(SettingsFile);
        General.Language = "fr-FR";

        Manager.Load();

        Assert.Equal("fr-FR", Saved("General", "Language").GetString());
        // Only the value's JSON type is checked, so any boolean default passes.
        Assert.True(Saved("UninstallManager", "IsRestorePointCreationEnabled").ValueKind is JsonValueKind.True or JsonValueKind.False);
        // Global takes its values from the assembly, not from the file.
        Assert.False(JsonDocument.Parse(File.ReadAllText(SettingsFile)).RootElement.TryGetProperty("Global", out _));
    }

    [Theory]
    [InlineData("{ not json")]
    [InlineData("""{ "General": { "Language": "it-IT", "IsBackupEnabled": "yes" } }""")]
    public void Load_puts_the_current_values_in_place_of_a_file_it_cannot_read(string content)
    {
        Settle();
        Replace(SettingsFile, content);
        General.Language = "pt-PT";

        Manager.Load();

        Assert.Equal("pt-PT", General.Language);
        Assert.Equal("pt-PT", Saved("General", "Language").GetString());
    }

    [Fact]
    public void Save_writes_only_a_change_unless_forced()
    {
        Settle();
        Manager.Load();
        // The file is rewritten in compact form, so any write by Save would show up as changed
        // text.
        string compact = JsonNode.Parse(File.ReadAllText(SettingsFile))!.ToJsonString();
        Replace(SettingsFile, compact);

        Manager.Save();
        Assert.Equal(compact, File.ReadAllText(SettingsFile));

        General.ShowDesktopNotifications = !General.ShowDesktopNotifications;
        Manager.Save();
        Assert.Equal(General.ShowDesktopNotifications, Saved("General", "ShowDesktopNotifications").GetBoolean());

        compact = JsonNode.Parse(File.ReadAllText(SettingsFile))!.ToJsonString();
        Replace(SettingsFile, compact);
        Manager.Save(true);
        // A forced Save writes even without a change, so its output no longer matches the compact
        // text.
        Assert.NotEqual(compact, File.ReadAllText(SettingsFile));
    }

    [Fact]
    public void A_change_to_the_file_on_disk_is_read_again()
    {
        Settle();
        General.Language = "nl-NL";
        Remove(SettingsFile);
        Manager.Load();
        Settle();

        // Edited in place, as an editor saves it.
        byte[] edited = Encoding.UTF8.GetBytes(File.ReadAllText(SettingsFile).Replace("\"nl-NL\"", "\"sv-SE\""));
        // The edit writes into the existing file instead of replacing it, as the comment above
        // says an editor does.
        using (var stream = new FileStream(SettingsFile, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            stream.Write(edited);

        // Polls up to 50 times at 100 ms, about five seconds in all, for the reload to take place.
        for (int wait = 0; wait < 50 && General.Language != "sv-SE"; wait++)
            Thread.Sleep(100);
        Assert.Equal("sv-SE", General.Language);
    }
}
