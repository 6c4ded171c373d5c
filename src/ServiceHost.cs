/*
 * Carries a result code that starts as Success, a portable-mode flag and a list of manifests, all
 * readable and writable with no change notification.
 */
using System.Collections.Generic;

public sealed class ServiceHost
{
    private bool isPortableMode;
    private ExportCode code = ExportCode.Success;
    private List<AppManifest> data = new List<AppManifest>();

    public ServiceHost()
    {
    }

    public ExportCode Code
    {
        get => code;
        set => code = value;
    }

    public bool IsPortableMode
    {
        get => isPortableMode;
        set => isPortableMode = value;
    }

    public List<AppManifest> Data
    {
        get => data;
        set => data = value;
    }
}
