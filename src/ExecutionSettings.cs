/// <summary>
/// An immutable value record of an entry's name, path, size and crc value, with directory and
/// streamed flags.
/// </summary>
public readonly record struct ExecutionSettings
{
    private readonly string _fullName;

    private readonly string _path;

    private readonly long _size;

    private readonly uint _crc;

    private readonly bool _isDirectory;

    private readonly bool _isStreamed;
}
