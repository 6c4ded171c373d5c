/*
 * Follows the start in order, without windows. It makes the data folder and leaves the excluded
 * working directory, reads the command line, then the settings, then the language texts, and each
 * step reads what the step before prepared. It also checks that StartupGate refuses entry while
 * another thread owns the program's named mutex and lets entry through once it is free. Finally it
 * checks RelayCommand's predicate, its default without one and its null check.
 */
using Mibetix.Common.Wpf.Core.Configuration;
using Mibetix.Common.Wpf.Core.Language;
using Xunit;
using static TestFolder;
using Settings = Mibetix.Common.Wpf.Core.Configuration.Manager;
using Texts = Mibetix.Common.Wpf.Core.Language.Manager;

/// <summary>
/// The start without its windows: the gate of Main, then OnStartup's steps in their order.
/// </summary>
public class StartTests
{
    [Fact]
    public void OnStartup_prepares_the_data_folder_then_reads_the_command_line_the_settings_and_the_texts()
    {
        Settle();
        // The data folder is deleted first, so CreateDataFolder must make it again.
        if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);

        ExcludedNames.CreateDataFolder();
        ExcludedNames.LeaveExcludedWorkingDirectory();
        Assert.True(Directory.Exists(DataFolder));

        // The settings name a language whose file is written here, so Texts.Load must read the
        // texts from that file.
        Replace(SettingsFile, """{ "General": { "Language": "xx-START" } }""");
        Replace(LanguageFile("xx-START"), """{ "License": { "Checking": "started" } }""");
        // The command line picks the cleaner type that GetCleanerType reports below.
        CleanerSettings.ReadCommandLine(["/CurrentCategory=UninstallManager"]);
        Settings.Load();
        Texts.Load();

        Assert.Equal(ResourceNames.UninstallManager, CleanerSettings.GetCleanerType());
        Assert.Equal("xx-START", General.Language);
        Assert.Equal("started", License.Checking);
    }

    [Fact]
    public void The_gate_lets_one_copy_of_the_program_start()
    {
        using var held = new ManualResetEventSlim();
        using var done = new ManualResetEventSlim();
        var otherCopy = new Thread(() =>
        {
            // A second thread owns the named mutex as another copy of the program would. held
            // signals that it is taken, and done lets the thread release it.
            using var mutex = new Mutex(true, "Mibetix.UninstallManager");
            held.Set();
            done.Wait();
            mutex.ReleaseMutex();
        });
        otherCopy.Start();
        held.Wait();

        Assert.False(StartupGate.TryEnter());

        done.Set();
        otherCopy.Join();
        // Once the other holder has released the mutex, entering twice in a row from this thread
        // succeeds both times.
        Assert.True(StartupGate.TryEnter());
        Assert.True(StartupGate.TryEnter());
    }

    [Fact]
    public void The_main_window_commands_run_their_action_when_their_predicate_allows()
    {
        object ran = null;
        var command = new RelayCommand(parameter => ran = parameter, parameter => parameter is int);

        Assert.True(command.CanExecute(1));
        Assert.False(command.CanExecute("one"));
        command.Execute(2);
        Assert.Equal(2, ran);
        // Without a predicate, the command can execute even with a null parameter.
        Assert.True(new RelayCommand(_ => { }).CanExecute(null));
        Assert.Throws<ArgumentNullException>(() => new RelayCommand(null));
    }
}
