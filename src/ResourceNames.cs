/// <summary>
/// The tools of the suite. Each name is also the name of a text of Language.Application, which
/// callers read by reflection.
/// </summary>
public enum ResourceNames
{
    DataShredder,
    DriveCleaner,
    DriveAnalyzer,
    DuplicateFinder,
    FileRecovery,
    MalwareCleaner,
    PasswordManager,
    RegistryCleaner,
    SoftwareUpdater,
    StartupManager,
    SystemAssistant,
    SystemManager,
    SystemRepair,
    UninstallManager
}
