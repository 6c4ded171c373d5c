/*
 * Records a file path with a checksum and a timestamp; by default the checksum is 0, the path
 * empty and the time the local moment of creation.
 */
using System;

public sealed partial record FileSnapshot
{
    private uint checksum;
    /// <summary>
    /// As a record field, the timestamp takes part in equality, so snapshots made at different
    /// moments differ.
    /// </summary>
    private DateTime timestamp = DateTime.Now;
    private string filePath = string.Empty;

    public FileSnapshot()
    {
    }

    private FileSnapshot(uint checksum, DateTime timestamp, string filePath)
    {
        this.Checksum = checksum;
        this.Timestamp = timestamp;
        this.FilePath = filePath;
    }

    public uint Checksum { get => checksum; private set => checksum = value; }

    public DateTime Timestamp { get => timestamp; private set => timestamp = value; }

    public string FilePath { get => filePath; private set => filePath = value; }
}
