/*
 * Covers what ScanController does with a scan's stored findings. It groups them into categories
 * per rule id with their counts and check state, lists the findings of one category, turns a
 * finding into a result row, and excludes findings within a size limit. A finding whose rule id no
 * rule names still gets a category, labelled by its object kind. One test shows that a category
 * unchecked through CheckCategory is skipped by ScanProcessor.Repair, and that a new controller
 * still lists the file afterwards.
 */
using Mibetix.Common.Database.Entity;
using Xunit;

/// <summary>
/// What the categories dialog and the results window do with a scan's stored findings, each test
/// in a data folder of its own.
/// </summary>
public class ScanCategoriesTests
{
    /// <summary>
    /// Rule 41 is added to DriveCleanerQueries.Entities by the first test, so category 41 takes
    /// this rule's name, section and path style.
    /// </summary>
    private static readonly DriveCleanerEntity Rule = DriveCleanerEntity.CreateFile(41, "rule 41", false, PathStyles.Browsers, "browser", false, true,
        CleanerKind.Simple, CleanupAction.Repair, "/rule41");

    /// <summary>
    /// Stores findings of the drive cleaner: two files of rule 41 and a key of rule 7, which no
    /// rule of the program names.
    /// </summary>
    private static ScanController StoreFindings(params string[] files)
    {
        // CreateScan gives the scan record and ReplaceFindings stores the findings under it. Every
        // file is stored as a finding of rule 41, and one registry key is stored under rule 7.
        var controller = new ScanController(ResourceNames.DriveCleaner, false);
        controller.ReplaceFindings(controller.CreateScan(),
            files.Select(file => ScanDataEntity.CreateFile(41, file, 100)).Append(ScanDataEntity.CreateRegistryKey(7, Microsoft.Win32.RegistryHive.CurrentUser, @"Software\Vendor", Microsoft.Win32.RegistryView.Default)));
        return controller;
    }

    [Fact]
    public void Categories_group_the_findings_by_rule_with_their_counts()
    {
        using var folder = TestFolder.OwnDataFolder();
        // Entities is reached through the type, so it is shared by all tests. The rule is
        // therefore cleared in finally even when an assertion fails.
        DriveCleanerQueries.Entities.Add(Rule);
        try
        {
            using var controller = StoreFindings("/a", "/b");
            // Only one of the two findings is checked. Category 41 must report TotalChecked 1 of
            // TotalCount 2 and still read as checked.
            controller.CheckFindings([controller.GetFindings(41)[0]], false);

            var categories = controller.GetCategories().ToDictionary(category => category.ScanCategoryEntity.Id);

            Assert.Equal(("rule 41", "browser", PathStyles.Browsers, 2L, 1L, true), (categories[41].Element, categories[41].Section, categories[41].PathStyle,
                categories[41].TotalCount, categories[41].TotalChecked, categories[41].IsChecked));
            // Rule 7 is in no rule list, so its Element and Section fall back to the name of the
            // object kind.
            Assert.Equal(("RegistryKey", "RegistryKey", 1L), (categories[7].Element, categories[7].Section, categories[7].TotalCount));
            Assert.Equal((ResourceNames.DriveCleaner, false), (categories[7].ScanCategoryEntity.ApplicationType, categories[7].ScanCategoryEntity.IsHiddenMode));
        }
        finally
        {
            DriveCleanerQueries.Entities.Clear();
        }
    }

    [Fact]
    public void An_unchecked_category_is_left_out_of_the_repair()
    {
        using var folder = TestFolder.OwnDataFolder();
        string kept = Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N"));
        File.WriteAllText(kept, "keep");
        // The controller is closed before the repair starts, so the unchecked state reaches the
        // repair only through what was stored.
        using (var controller = StoreFindings(kept))
        {
            controller.CheckCategory(41, false);
        }

        using var repair = new ScanProcessor(new ScanHost(ResourceNames.DriveCleaner), ResourceNames.DriveCleaner);
        repair.Repair(CancellationToken.None);

        Assert.True(File.Exists(kept));
        using var stored = new ScanController(ResourceNames.DriveCleaner, false);
        // The finding was not repaired, so it stays stored and a new controller still lists it.
        Assert.Equal([kept], stored.GetFindings(41).Select(finding => finding.FullPath));
    }

    [Fact]
    public void The_results_of_a_category_hold_its_findings_only()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var controller = StoreFindings("/a", "/b");

        Assert.Equal(["/a", "/b"], controller.GetFindings(41).Select(finding => ScanController.ToResultItem(finding).Element));
        // A registry key finding shows as the full hive name joined to the key path.
        Assert.Equal($"HKEY_CURRENT_USER\\Software\\Vendor", ScanController.ToResultItem(Assert.Single(controller.GetFindings(7))).Element);
        // A rule with no findings gives an empty list rather than an exception.
        Assert.Empty(controller.GetFindings(99));
    }

    [Fact]
    public void Excluding_a_finding_stores_the_exclusion_and_drops_the_finding_within_the_limit()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var controller = StoreFindings("/a", "/b");
        var finding = controller.GetFindings(41)[0];

        // A list of 32767 copies is over the limit. Exclude returns false and both findings stay.
        Assert.False(controller.Exclude(Enumerable.Repeat(finding, 32767).ToList()));
        Assert.Equal(2, controller.GetFindings(41).Count);

        // Within the limit, Exclude returns true, the finding is dropped from the scan, and
        // OptionsPage must hold exactly one exclusion, for "/a".
        Assert.True(controller.Exclude([finding]));
        Assert.Equal(["/b"], controller.GetFindings(41).Select(kept => kept.FullPath));
        using var options = new OptionsPage();
        Assert.True(Assert.Single(options.GetAll()).AreEqual(ExcludedEntity.CreateFile("/a")));
    }
}
