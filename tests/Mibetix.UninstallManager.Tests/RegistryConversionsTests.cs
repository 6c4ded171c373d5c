/*
 * Checks how RegistryDataConverter turns each value kind's text into an object, into bytes and
 * back, and how the entity conversions treat each kind of system object. Kinds that are not
 * registry kinds must throw when converted. A file finding becomes a backup that carries the
 * file's bytes but has no registry form. An exclusion is given the key path that its registry view
 * reads.
 */
using Mibetix.Common.Database.Entity;
using Microsoft.Win32;
using Xunit;

public class RegistryConversionsTests
{
    [Theory]
    [InlineData(RegistryValueKind.String, @"C:\Temp")]
    [InlineData(RegistryValueKind.ExpandString, @"%TEMP%\Logs")]
    [InlineData(RegistryValueKind.MultiString, "first\nsecond")]
    [InlineData(RegistryValueKind.DWord, "-1")]
    [InlineData(RegistryValueKind.QWord, "1099511627776")]
    [InlineData(RegistryValueKind.Binary, "00FF10")]
    [InlineData(RegistryValueKind.None, "")]
    public void Registry_data_comes_back_from_its_text_and_its_bytes(RegistryValueKind kind, string text)
    {
        // The text is first turned into the object the kind uses. Converting that object back with
        // ToText must give the same text.
        object value = RegistryDataConverter.GetObject(text, kind);

        Assert.Equal(text, RegistryDataConverter.ToText(value, kind));
        // The second route goes through DataToByteArray and then GetObject on the bytes. Text,
        // bytes and object must therefore agree for every kind in the rows above.
        Assert.Equal(value, RegistryDataConverter.GetObject(RegistryDataConverter.DataToByteArray(text, kind), kind));
    }

    [Theory]
    [InlineData(SystemObjectKind.Directory)]
    [InlineData(SystemObjectKind.Custom)]
    [InlineData(SystemObjectKind.Application)]
    public void The_conversions_refuse_kinds_they_do_not_handle(SystemObjectKind kind)
    {
        var finding = new ScanDataEntity { SystemObjectType = kind };

        // Assert.Throws<Exception> passes only for an exception of exactly the Exception type, not
        // a subclass, so each conversion must throw that base type.
        Assert.Throws<Exception>(() => finding.ToRegistryEntity());
        Assert.Throws<Exception>(() => finding.ToBackupDataEntity());
        Assert.Throws<Exception>(() => new BackupDataEntity { SystemObjectType = kind }.ToRegistryEntity());
    }

    [Fact]
    public void A_file_finding_is_backed_up_with_the_file_bytes_and_has_no_registry_form()
    {
        string path = Path.Combine(TestFolder.Root, "backed-up.bin");
        // The file is written with real bytes because ToBackupDataEntity reads the file's content
        // from disk into Content.
        File.WriteAllBytes(path, [1, 2, 3, 250]);
        var finding = ScanDataEntity.CreateFile(1, path);

        BackupDataEntity backup = finding.ToBackupDataEntity();

        Assert.Equal(SystemObjectKind.File, backup.SystemObjectType);
        Assert.Equal(path, backup.FullPath);
        Assert.Equal(new byte[] { 1, 2, 3, 250 }, backup.Content);
        Assert.Throws<Exception>(() => finding.ToRegistryEntity());
        Assert.Throws<Exception>(() => backup.ToRegistryEntity());
    }

    [Fact]
    public void A_file_exclusion_passes_unchanged()
    {
        var exclusion = ExcludedEntity.CreateFile(@"C:\Temp\keep.log");

        // Two separately created entities are compared, so the assertion relies on ExcludedEntity
        // comparing by value.
        Assert.Equal(ExcludedEntity.CreateFile(@"C:\Temp\keep.log"), exclusion.ToExcludedEntityWithWow64());
    }

    /// <summary>
    /// Only a LocalMachine key read through the 32-bit view gets WOW6432Node after its first
    /// segment, and the trailing separator is dropped. A key that already holds WOW6432Node stays
    /// as it is. A 64-bit view or a CurrentUser key passes unchanged.
    /// </summary>
    [Theory]
    [InlineData(RegistryHive.LocalMachine, @"SOFTWARE\Vendor\", RegistryView.Registry32, @"SOFTWARE\WOW6432Node\Vendor")]
    [InlineData(RegistryHive.LocalMachine, @"Software\WOW6432Node\Vendor", RegistryView.Registry32, @"Software\WOW6432Node\Vendor")]
    [InlineData(RegistryHive.LocalMachine, @"SOFTWARE\Vendor", RegistryView.Registry64, @"SOFTWARE\Vendor")]
    [InlineData(RegistryHive.CurrentUser, @"SOFTWARE\Vendor", RegistryView.Registry32, @"SOFTWARE\Vendor")]
    public void A_registry_exclusion_takes_the_path_its_view_reads(RegistryHive hive, string key, RegistryView view, string expected)
    {
        var exclusion = new ExcludedEntity { SystemObjectType = SystemObjectKind.RegistryKey, RegistryHive = hive, RegistryKey = key, RegistryView = view };

        Assert.Equal(expected, exclusion.ToExcludedEntityWithWow64().RegistryKey);
    }
}
