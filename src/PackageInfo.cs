/*
 * Plain holder for a package's name, application, installer, version, type and hash, with no logic
 * of its own. Strings start empty and Type starts at ProgramType.Unknown, so a new object returns
 * no nulls until a caller stores one.
 */
using System;

public sealed class PackageInfo
{
    private string name = string.Empty;

    private string application = string.Empty;

    private string installer = string.Empty;

    private string version = string.Empty;

    private ProgramType type = ProgramType.Unknown;

    private string hash = string.Empty;

    public string Name
    {
        get
        {
            return name;
        }
        // Every setter here stores the value as given, null included, without any check.
        set
        {
            name = value;
        }
    }

    public string Application
    {
        get
        {
            return application;
        }
        set
        {
            application = value;
        }
    }

    public string Installer
    {
        get
        {
            return installer;
        }
        set
        {
            installer = value;
        }
    }

    public string Version
    {
        get
        {
            return version;
        }
        set
        {
            version = value;
        }
    }

    public ProgramType Type
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
        }
    }

    public string Hash
    {
        get
        {
            return hash;
        }
        set
        {
            hash = value;
        }
    }
}
