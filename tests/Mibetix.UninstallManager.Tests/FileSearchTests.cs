using Xunit;

public class FileSearchTests
{
    [Fact]
    public void dvx_matches_whole_names_against_any_mask_of_the_list_ignoring_case()
    {
        var regex = StringCaches.MaskToRegex("*.log; ?x.TMP,a+b*")!;

        Assert.Matches(regex, "Error.LOG");
        Assert.Matches(regex, "ax.tmp");
        Assert.Matches(regex, "a+b");
        Assert.DoesNotMatch(regex, "error.log.bak");
        Assert.DoesNotMatch(regex, "errorlog");
        Assert.DoesNotMatch(regex, "abx.tmp");
        Assert.DoesNotMatch(regex, "aab");
    }

    [Theory]
    [InlineData(null)]
    [InlineData("")]
    [InlineData("  ")]
    public void dvx_gives_no_regex_without_a_mask(string? mask)
    {
        Assert.Null(StringCaches.MaskToRegex(mask));
    }

    [Fact]
    public void ExpandPathPattern_gives_a_path_without_a_wildcard_once_expanded_and_full()
    {
        Environment.SetEnvironmentVariable("FILE_SEARCH_TEST", TestFolder.Root);
        string pattern = string.Join(Path.DirectorySeparatorChar, "%FILE_SEARCH_TEST%", "Temp", "..", "Logs");

        var paths = FileSearch.ExpandPathPattern(pattern, CancellationToken.None).ToList();

        Assert.Equal([Path.Combine(TestFolder.Root, "Logs")], paths);
    }
}
