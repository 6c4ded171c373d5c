/// <summary>
/// Adds nothing of its own; all behaviour comes from CacheBase.
/// </summary>
internal sealed class DefaultViewModel {
    public DefaultViewModel()
    {
    }
}
