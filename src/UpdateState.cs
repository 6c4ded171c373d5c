/// <summary>
/// Where an update check stands; each state shows its Language.Update text. Checking comes first:
/// it is the default, the state of a check that has not finished.
/// </summary>
public enum UpdateState
{
    Checking,
    AlreadyUpdated,
    UpdateAvailable,
    Downloading,
    Installing,
    ServerFailure,
    ConnectionLimitReached
}
