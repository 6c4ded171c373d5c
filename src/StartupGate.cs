using System.Threading;

/// <summary>
/// Decides in Main whether the program starts at all: one copy runs at a time.
/// </summary>
public static class StartupGate
{
    /// <summary>
    /// Held by the running copy until its process ends.
    /// </summary>
    private static Mutex instance;

    /// <summary>
    /// True for the first copy of the program, which takes the named mutex; false while another
    /// copy holds it.
    /// </summary>
    public static bool TryEnter()
    {
        if (instance != null) return true;

        var mutex = new Mutex(true, typeof(StartupGate).Assembly.GetName().Name, out bool createdNew);
        if (!createdNew)
        {
            mutex.Dispose();
            return false;
        }

        instance = mutex;
        return true;
    }
}
