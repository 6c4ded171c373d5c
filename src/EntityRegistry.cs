using System.Collections.Concurrent;

public static class EntityRegistry
{
    /// <summary>
    /// ConcurrentBag allows dialogs to be added from several threads without locking.
    /// </summary>
    private static readonly ConcurrentBag<DialogArgs> pendingDialogs = [];
}
