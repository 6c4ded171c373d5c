/// <summary>
/// What a row of the database stands for on the machine.
/// </summary>
public enum SystemObjectKind
{
    File,
    Directory,
    Drive,
    RegistryKey,
    RegistryValue,
    Application,
    Custom
}
