/// <summary>
/// An immutable value record of an entry's name, path, size, offset and crc value, with directory,
/// streamed and encrypted flags.
/// </summary>
public readonly record struct ExecutionOptions
{
    private readonly string _fullName;

    private readonly string _path;

    private readonly long _size;

    private readonly ulong _offset;

    private readonly uint _crc;

    private readonly bool _isDirectory;

    private readonly bool _isStreamed;

    private readonly bool _isEncrypted;
}
