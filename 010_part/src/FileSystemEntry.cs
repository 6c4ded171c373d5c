using System.Text;
using System.Collections.Generic;
using System.IO;
using System;

public sealed partial class FileSystemEntry : IEquatable<FileSystemEntry>
{
    /// <summary>
    /// Every field below takes part in Equals and GetHashCode, including the UI selection flag.
    /// </summary>
    private ObjectKind kind;
    private FileAttributes fileAttributes;
    private DateTime created;
    private DateTime lastAccessed;
    private DateTime lastWritten;
    private long size;
    private string fullPath = string.Empty;
    private string entryName = string.Empty;
    /// <summary>
    /// Selecting an entry changes its equality and hash, so a selected entry can no longer be found
    /// in a hash set keyed on its earlier state.
    /// </summary>
    private bool isSelected;
    private FileSystemEntry()
    {
    }
    private FileSystemEntry(ObjectKind objectType, FileAttributes attributes, DateTime creationTime, DateTime lastAccessTime, DateTime lastWriteTime, long length, string path, string name)
    {
        SystemObjectType = objectType;
        Attributes = attributes;
        CreationTime = creationTime;
        LastAccessTime = lastAccessTime;
        LastWriteTime = lastWriteTime;
        Length = length;
        Path = path;
        Name = name;
    }
    /// <summary>
    /// Field-by-field copy, including the selection state.
    /// </summary>
    private FileSystemEntry(FileSystemEntry source)
    {
        kind = source.kind;
        fileAttributes = source.fileAttributes;
        created = source.created;
        lastAccessed = source.lastAccessed;
        lastWritten = source.lastWritten;
        size = source.size;
        fullPath = source.fullPath;
        entryName = source.entryName;
        isSelected = source.isSelected;
    }
    public ObjectKind SystemObjectType
    {
        get
        {
            return kind;
        }
        private set
        {
            kind = value;
        }
    }
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder(nameof(FileSystemEntry));
        sb.Append(" { ");
        // PrintMembers decides whether a trailing space is needed before the closing brace.
        if (PrintMembers(sb))
        { sb.Append(' '); }
        sb.Append('}');
        return sb.ToString();
    }
    public static bool operator !=(FileSystemEntry left, FileSystemEntry right)
    {
        return !(left == right);
    }
    public static bool operator ==(FileSystemEntry left, FileSystemEntry right)
    {
        return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
    }
    public override int GetHashCode()
    {
        // Each step multiplies the running hash by -1521134295 and adds the next field's hash, so
        // field order matters.
        return ((((((((EqualityComparer<Type>.Default.GetHashCode(GetEqualityContract()) * -1521134295
            + EqualityComparer<ObjectKind>.Default.GetHashCode(kind)) * -1521134295
            + EqualityComparer<FileAttributes>.Default.GetHashCode(fileAttributes)) * -1521134295
            + EqualityComparer<DateTime>.Default.GetHashCode(created)) * -1521134295
            + EqualityComparer<DateTime>.Default.GetHashCode(lastAccessed)) * -1521134295
            + EqualityComparer<DateTime>.Default.GetHashCode(lastWritten)) * -1521134295
            + EqualityComparer<long>.Default.GetHashCode(size)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(fullPath)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(entryName)) * -1521134295
            + EqualityComparer<bool>.Default.GetHashCode(isSelected);
    }
    public override bool Equals(object obj)
    {
        return Equals(obj as FileSystemEntry);
    }
    public bool Equals(FileSystemEntry other)
    {
        // Differing runtime types are unequal even with identical fields.
        return ReferenceEquals(this, other) || (other is not null
            && GetEqualityContract() == other.GetEqualityContract()
            && EqualityComparer<ObjectKind>.Default.Equals(kind, other.kind)
            && EqualityComparer<FileAttributes>.Default.Equals(fileAttributes, other.fileAttributes)
            && EqualityComparer<DateTime>.Default.Equals(created, other.created)
            && EqualityComparer<DateTime>.Default.Equals(lastAccessed, other.lastAccessed)
            && EqualityComparer<DateTime>.Default.Equals(lastWritten, other.lastWritten)
            && EqualityComparer<long>.Default.Equals(size, other.size)
            && EqualityComparer<string>.Default.Equals(fullPath, other.fullPath)
            && EqualityComparer<string>.Default.Equals(entryName, other.entryName)
            && EqualityComparer<bool>.Default.Equals(isSelected, other.isSelected));
    }
}
