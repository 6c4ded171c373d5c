using Xunit;

public class CommandLineTests
{
    [Fact]
    public void apu_sets_what_the_getters_return()
    {
        CleanerSettings.ReadCommandLine(["/Theme=Custom", "-CurrentCategory=SystemRepair", "/currentlanguage=spanish", "/Elevated", "/Installed=true", "/PortableMode"]);

        Assert.Equal(CleanerKind.Custom, CleanerSettings.GetMode());
        Assert.Equal(ResourceNames.SystemRepair, CleanerSettings.GetCleanerType());
        Assert.Equal(LanguageType.Spanish, CleanerSettings.GetLanguage());
        Assert.True(CleanerSettings.IsElevated());
        Assert.True(CleanerSettings.IsInstalled());
        Assert.True(CleanerSettings.NoInstalled());
        Assert.True(UtilitiesProbe.IsMibetixUtilities());

        CleanerSettings.ReadCommandLine(["/Theme=Simple", "/Elevated=false"]);

        Assert.False(UtilitiesProbe.IsMibetixUtilities());
        Assert.False(CleanerSettings.IsElevated());
    }

    [Fact]
    public void apu_ignores_unknown_names_and_values_that_do_not_fit()
    {
        CleanerSettings.ReadCommandLine(["/Theme=Recommended", "/CurrentCategory=DriveAnalyzer", "/Elevated"]);

        CleanerSettings.ReadCommandLine(["/Unknown", "stray", "/", "/Theme", "/Theme=Deep", "/Theme=7", "/CurrentCategory=", "/Elevated=maybe"]);

        Assert.Equal(CleanerKind.Recommended, CleanerSettings.GetMode());
        Assert.Equal(ResourceNames.DriveAnalyzer, CleanerSettings.GetCleanerType());
        Assert.True(CleanerSettings.IsElevated());
    }

    [Theory]
    [InlineData("/CurrentCategory=Bogus", false)]
    [InlineData("-currentcategory=driveanalyzer", true)]
    public void Only_a_value_that_names_a_tool_counts_as_a_tool_named(string argument, bool named)
    {
        Assert.Equal(named, CleanerSettings.NamesCategory(["/Elevated", argument]));
    }

    [Theory]
    [InlineData("/CurrentLanguage=Klingon")]
    [InlineData("/CurrentLanguage=")]
    [InlineData("/CurrentLanguage=42")]
    public void GetLanguage_counts_a_language_it_does_not_know_as_English(string argument)
    {
        CleanerSettings.ReadCommandLine([argument]);

        Assert.Equal(LanguageType.English, CleanerSettings.GetLanguage());
    }
}
