/*
 * Runs TempPathHelper.CheckForUpdates against answer files and records every state raised through
 * the static StateChanged event. Each test compares the whole sequence, which is Checking first
 * and then one outcome.
 */
using Xunit;

/// <summary>
/// The update check over an answer file: the states it raises, in order.
/// </summary>
public class UpdateCheckTests
{
    private const string Answer = """{"Version": "1.1.0", "Installer": "https://www.product.example/setup.exe"}""";

    /// <summary>
    /// Unsubscribing in finally stops this list from collecting states raised by later checks,
    /// since the event is static.
    /// </summary>
    private static List<UpdateState> Check(string address, string version)
    {
        var seen = new List<UpdateState>();
        Action<UpdateState> record = seen.Add;
        TempPathHelper.StateChanged += record;
        try
        {
            TempPathHelper.CheckForUpdates(address, version);
        }
        finally
        {
            TempPathHelper.StateChanged -= record;
        }
        return seen;
    }

    private static string AnswerFile(string text)
    {
        // A fresh name on each call keeps the answer files of different cases apart.
        string path = Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N") + ".json");
        File.WriteAllText(path, text);
        return path;
    }

    // The program's own version carries its build after a '+'.
    [Theory]
    [InlineData("1.0.0+950dd8b", UpdateState.UpdateAvailable)]
    [InlineData("1.1.0+950dd8b", UpdateState.AlreadyUpdated)]
    public void A_check_is_Checking_then_whether_the_answer_offers_a_newer_version(string version, UpdateState result)
    {
        // 1.0.0 is below the answer's 1.1.0 and gets UpdateAvailable. 1.1.0 equals it and gets
        // AlreadyUpdated, whatever follows the '+'.
        Assert.Equal([UpdateState.Checking, result], Check(AnswerFile(Answer), version));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("Version: 1.1.0")]
    public void A_missing_or_malformed_answer_is_a_server_failure(string? text)
    {
        string address = text is null ? Path.Combine(TestFolder.Root, "missing.json") : AnswerFile(text);

        Assert.Equal([UpdateState.Checking, UpdateState.ServerFailure], Check(address, "1.0.0"));
    }

    [Fact]
    public void A_relative_address_is_read_from_the_program_folder()
    {
        string name = Guid.NewGuid().ToString("N") + ".json";
        string path = Path.Combine(AppContext.BaseDirectory, name);
        string current = Directory.GetCurrentDirectory();
        File.WriteAllText(path, Answer);
        // With the current directory moved away, only resolving the bare name against
        // AppContext.BaseDirectory can find the file.
        Directory.SetCurrentDirectory(TestFolder.Root);
        try
        {
            Assert.Equal([UpdateState.Checking, UpdateState.UpdateAvailable], Check(name, "1.0.0"));
        }
        finally
        {
            Directory.SetCurrentDirectory(current);
            File.Delete(path);
        }
    }
}
