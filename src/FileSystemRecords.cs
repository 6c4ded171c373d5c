/*
 * Defines data holders for drives, volumes, system objects and open files. Their values arrive
 * through private constructors and private setters, so callers can only read them. DriveEntry,
 * ValueRecord and FileHandleHeader compare by value: Equals, == and GetHashCode walk every field
 * in a fixed order, and ToString prints them as "Type { Field = value, ... }". VolumeHeader and
 * FileHandleHeader also carry a SafeFileHandle and release it in Dispose. FileHandleHeader
 * includes that handle among its compared fields.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public sealed partial class DriveEntry : IEquatable<DriveEntry>
{
    /// <summary>
    /// Equality, hashing and ToString follow the record pattern; every field below takes part in
    /// Equals and GetHashCode, so a new field must be added to both.
    /// </summary>
    private string name = string.Empty;
    private string fileSystem = string.Empty;
    private string driveFormat = string.Empty;
    private DriveType driveType;
    private long maximumSize;
    private long availableFreeSpace;
    /// <summary>
    /// Only the copy constructor writes it and no property exposes it. It is still printed, hashed
    /// and compared like the other fields, so entries built through the chained constructors always
    /// agree on it.
    /// </summary>
    private string volumeLabel = string.Empty;
    private bool isReady;
    /// <summary>
    /// Leaves every string empty, the drive type at its default, both sizes at zero and Ready
    /// false. Two entries made this way are equal and hash alike.
    /// </summary>
    public DriveEntry()
    {
    }
    private DriveEntry(string drive)
    {
        // Each longer constructor chains to the shorter one, so Name is set first and FileSystem
        // second.
        Name = drive;
    }
    private DriveEntry(string drive, string label) : this(drive)
    {
        // The label argument is stored in FileSystem, not in the volume label field, which stays
        // empty on this path.
        FileSystem = label;
    }
    /// <summary>
    /// Adds format, type and both sizes once the shorter constructors have run. The sizes are
    /// stored as given, with no range check.
    /// </summary>
    private DriveEntry(string drive, string label, string format, DriveType type, long max, long free) : this(drive, label)
    {
        Format = format;
        Type = type;
        MaximumSize = max;
        AvailableFreeSpace = free;
    }
    /// <summary>
    /// Ready is the last value set, after the six-argument chain has finished.
    /// </summary>
    private DriveEntry(string drive, string label, string format, DriveType type, long max, long free, bool ready) : this(drive, label, format, type, max, free)
    {
        Ready = ready;
    }
    /// <summary>
    /// Copy constructor: copies the fields directly, so no property setter runs.
    /// </summary>
    private DriveEntry(DriveEntry source)
    {
        name = source.name;
        fileSystem = source.fileSystem;
        driveFormat = source.driveFormat;
        driveType = source.driveType;
        maximumSize = source.maximumSize;
        availableFreeSpace = source.availableFreeSpace;
        volumeLabel = source.volumeLabel;
        isReady = source.isReady;
    }
    public string Name
    {
        get
        {
            return name;
        }
        private set
        {
            name = value;
        }
    }
    public override string ToString()
    {
        // The text starts with the type name followed by " { ", then the members, for example
        // "DriveEntry { Name = X, ... }".
        StringBuilder sb = new StringBuilder(nameof(DriveEntry));
        sb.Append(" { ");
        // PrintMembers returns true only when it wrote members; the extra space keeps "{ a = 1 }"
        // balanced while an empty entry prints "DriveEntry { }".
        if (PrintMembers(sb))
        { sb.Append(' '); }
        sb.Append('}');
        return sb.ToString();
    }
    public static bool operator !=(DriveEntry left, DriveEntry right)
    {
        // Negates ==, so a null against a non-null gives true and two nulls give false.
        return !(left == right);
    }
    public static bool operator ==(DriveEntry left, DriveEntry right)
    {
        // Two nulls compare equal by reference; a null left side with a non-null right is false
        // without calling Equals.
        return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
    }
    public override int GetHashCode()
    {
        // Each step multiplies the running hash by -1521134295 and adds the next field's hash, in
        // unchecked int arithmetic, so field order changes the result.
        return (((((((EqualityComparer<Type>.Default.GetHashCode(GetEqualityContract()) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(name)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(fileSystem)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(driveFormat)) * -1521134295
            + EqualityComparer<DriveType>.Default.GetHashCode(driveType)) * -1521134295
            + EqualityComparer<long>.Default.GetHashCode(maximumSize)) * -1521134295
            + EqualityComparer<long>.Default.GetHashCode(availableFreeSpace)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(volumeLabel)) * -1521134295
            + EqualityComparer<bool>.Default.GetHashCode(isReady);
    }
    public override bool Equals(object obj)
    {
        // An argument of any other type, or null, becomes null through as and yields false.
        return Equals(obj as DriveEntry);
    }
    public bool Equals(DriveEntry other)
    {
        // The equality contract check keeps instances of different runtime types unequal even when
        // all fields match.
        return ReferenceEquals(this, other) || (other is not null
            && GetEqualityContract() == other.GetEqualityContract()
            && EqualityComparer<string>.Default.Equals(name, other.name)
            && EqualityComparer<string>.Default.Equals(fileSystem, other.fileSystem)
            && EqualityComparer<string>.Default.Equals(driveFormat, other.driveFormat)
            && EqualityComparer<DriveType>.Default.Equals(driveType, other.driveType)
            && EqualityComparer<long>.Default.Equals(maximumSize, other.maximumSize)
            && EqualityComparer<long>.Default.Equals(availableFreeSpace, other.availableFreeSpace)
            && EqualityComparer<string>.Default.Equals(volumeLabel, other.volumeLabel)
            && EqualityComparer<bool>.Default.Equals(isReady, other.isReady));
    }
    /// <summary>
    /// Each property wraps one field. The private setters let the chained constructors assign
    /// values while callers can only read them.
    /// </summary>
    public string FileSystem { get => fileSystem; private set => fileSystem = value; }
    public string Format { get => driveFormat; private set => driveFormat = value; }
    public DriveType Type { get => driveType; private set => driveType = value; }
    public long MaximumSize { get => maximumSize; private set => maximumSize = value; }
    public long AvailableFreeSpace { get => availableFreeSpace; private set => availableFreeSpace = value; }
    public bool Ready { get => isReady; private set => isReady = value; }
    /// <summary>
    /// DriveEntry is sealed, so the contract test in Equals passes for any non-null DriveEntry.
    /// </summary>
    private Type GetEqualityContract() => typeof(DriveEntry);
    /// <summary>
    /// Always returns true, so ToString always adds the trailing space. Fields are printed in the
    /// same order in which they are hashed.
    /// </summary>
    private bool PrintMembers(StringBuilder sb)
    {
        sb.Append($"Name = {name}, FileSystem = {fileSystem}, Format = {driveFormat}, Type = {driveType}, MaximumSize = {maximumSize}, ");
        sb.Append($"AvailableFreeSpace = {availableFreeSpace}, VolumeLabel = {volumeLabel}, Ready = {isReady}");
        return true;
    }
}
public sealed partial class VolumeHeader : IDisposable
{
    /// <summary>
    /// The handle is kept with the header; Dispose releases it.
    /// </summary>
    private readonly Microsoft.Win32.SafeHandles.SafeFileHandle fileHandle;
    /// <summary>
    /// Readonly and set once by the constructor, so a header's metadata never changes after it is
    /// created.
    /// </summary>
    private readonly string filePath;
    private readonly uint attributes;
    private readonly uint serialNumber;
    private readonly uint sizeHigh;
    private readonly uint sizeLow;
    private readonly uint linkCount;
    private readonly byte indexHigh;
    private readonly ushort indexLow;
    private readonly ulong lastAccess;
    private readonly ulong created;
    private readonly long lastWrite;
    private readonly ulong volumeSerial;
    private readonly long totalSize;
    private readonly long availableSize;
    /// <summary>
    /// Stores every argument unchanged, with no check. A null handle would make Dispose throw a
    /// NullReferenceException.
    /// </summary>
    private VolumeHeader(Microsoft.Win32.SafeHandles.SafeFileHandle handle, string path,
        uint dwFileAttributes,
        uint dwVolumeSerialNumber,
        uint nFileSizeHigh,
        uint nFileSizeLow,
        uint nNumberOfLinks,
        byte nFileIndexHigh,
        ushort nFileIndexLow,
        ulong time_access,
        ulong time_creation,
        long time_write,
        ulong volumeSerialNumber,
        long maximumSize,
        long freeSize)
    {
        fileHandle = handle;
        filePath = path;
        attributes = dwFileAttributes;
        serialNumber = dwVolumeSerialNumber;
        sizeHigh = nFileSizeHigh;
        sizeLow = nFileSizeLow;
        linkCount = nNumberOfLinks;
        indexHigh = nFileIndexHigh;
        indexLow = nFileIndexLow;
        lastAccess = time_access;
        created = time_creation;
        lastWrite = time_write;
        volumeSerial = volumeSerialNumber;
        totalSize = maximumSize;
        availableSize = freeSize;
    }
    public void Dispose()
    {
        // Disposes whatever GetHandle returns; calling Dispose twice relies on that handle
        // tolerating a second Dispose.
        GetHandle().Dispose();
        // No finalizer is declared here; the call only stops any finalizer from running after
        // Dispose.
        GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Returns the stored handle itself, so Dispose releases exactly the handle given to the
    /// constructor.
    /// </summary>
    private Microsoft.Win32.SafeHandles.SafeFileHandle GetHandle() => fileHandle;
}
public sealed partial class ValueRecord : IEquatable<ValueRecord>
{
    /// <summary>
    /// Every field takes part in Equals, GetHashCode and ToString. Each of them handles objectKind
    /// before fullPath, unlike the declaration order.
    /// </summary>
    private string fullPath = string.Empty;
    private SystemObjectKind objectKind;
    private long size;
    private bool isFileEntry;
    private bool canModify;
    /// <summary>
    /// Payload starts as a fresh object, so two default records compare unequal unless they share
    /// the same payload reference.
    /// </summary>
    private object payload = new object();
    /// <summary>
    /// Keeps the initial values: an empty path, the default kind, zero length, both flags false and
    /// a fresh object as payload.
    /// </summary>
    public ValueRecord()
    {
    }
    /// <summary>
    /// Assigns through the private setters with no checks, so a null fullName or data is stored as
    /// null.
    /// </summary>
    private ValueRecord(SystemObjectKind systemObjectType, string fullName, long length, bool isFile, bool isModifieable, object data)
    {
        SystemObjectType = systemObjectType;
        FullName = fullName;
        Length = length;
        IsFile = isFile;
        IsModifieable = isModifieable;
        Data = data;
    }
    /// <summary>
    /// Copies the payload reference, not the object it points to. The copy therefore equals its
    /// source and sees any change made to that object.
    /// </summary>
    protected ValueRecord(ValueRecord source)
    {
        objectKind = source.objectKind;
        fullPath = source.fullPath;
        size = source.size;
        isFileEntry = source.isFileEntry;
        canModify = source.canModify;
        payload = source.payload;
    }
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder(nameof(ValueRecord));
        sb.Append(" { ");
        if (PrintMembers(sb))
        { sb.Append(' '); }
        sb.Append('}');
        return sb.ToString();
    }
    public static bool operator !=(ValueRecord left, ValueRecord right)
    {
        return !(left == right);
    }
    public static bool operator ==(ValueRecord left, ValueRecord right)
    {
        return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
    }
    /// <summary>
    /// The payload is hashed with its own GetHashCode, so two records with distinct plain-object
    /// payloads usually hash differently. A null payload contributes 0.
    /// </summary>
    public override int GetHashCode()
    {
        return (((((EqualityComparer<Type>.Default.GetHashCode(GetEqualityContract()) * -1521134295
            + EqualityComparer<SystemObjectKind>.Default.GetHashCode(objectKind)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(fullPath)) * -1521134295
            + EqualityComparer<long>.Default.GetHashCode(size)) * -1521134295
            + EqualityComparer<bool>.Default.GetHashCode(isFileEntry)) * -1521134295
            + EqualityComparer<bool>.Default.GetHashCode(canModify)) * -1521134295
            + EqualityComparer<object>.Default.GetHashCode(payload);
    }
    public override bool Equals(object obj)
    {
        return Equals(obj as ValueRecord);
    }
    public bool Equals(ValueRecord other)
    {
        // The payload is compared last with object.Equals, which for a plain object means it must
        // be the same reference.
        return ReferenceEquals(this, other) || (other is not null
            && GetEqualityContract() == other.GetEqualityContract()
            && EqualityComparer<SystemObjectKind>.Default.Equals(objectKind, other.objectKind)
            && EqualityComparer<string>.Default.Equals(fullPath, other.fullPath)
            && EqualityComparer<long>.Default.Equals(size, other.size)
            && EqualityComparer<bool>.Default.Equals(isFileEntry, other.isFileEntry)
            && EqualityComparer<bool>.Default.Equals(canModify, other.canModify)
            && EqualityComparer<object>.Default.Equals(payload, other.payload));
    }
    /// <summary>
    /// Read-only from outside. Only this type's constructor assigns them.
    /// </summary>
    public SystemObjectKind SystemObjectType { get => objectKind; private set => objectKind = value; }
    public string FullName { get => fullPath; private set => fullPath = value; }
    public long Length { get => size; private set => size = value; }
    public bool IsFile { get => isFileEntry; private set => isFileEntry = value; }
    public bool IsModifieable { get => canModify; private set => canModify = value; }
    public object Data { get => payload; private set => payload = value; }
    private Type GetEqualityContract() => typeof(ValueRecord);
    /// <summary>
    /// Data is printed through its ToString, so a plain object shows as System.Object and a null
    /// payload prints nothing after "Data = ".
    /// </summary>
    private bool PrintMembers(StringBuilder sb)
    {
        sb.Append($"SystemObjectType = {objectKind}, FullName = {fullPath}, Length = {size}, IsFile = {isFileEntry}, IsModifieable = {canModify}, Data = {payload}");
        return true;
    }
}
public sealed partial class FileHandleHeader : IDisposable, IEquatable<FileHandleHeader>
{
    /// <summary>
    /// Fields are mutable but only set in constructors.
    /// </summary>
    private Microsoft.Win32.SafeHandles.SafeFileHandle fileHandle;
    private string filePath;
    private ushort majorVersion;
    private byte minorVersion;
    private uint attributes;
    private byte kind;
    private uint settings;
    private uint linkCount;
    private ushort modeBits;
    private uint fileSize;
    private uint accessTime;
    private uint writeTime;
    private uint createdTime;
    private long totalSize;
    private long availableSize;
    private long extendedAccessTime;
    private ulong extendedWriteTime;
    /// <summary>
    /// Stores every argument unchanged and keeps the handle, which Dispose later releases.
    /// </summary>
    private FileHandleHeader(Microsoft.Win32.SafeHandles.SafeFileHandle handle, string path, ushort major, byte minor, uint fileAttributes, byte pathType, uint fileSettings, uint numberOfLinks, ushort fileModeBits, uint size, uint lastAccessTime, uint lastWrite, uint creationTime, long maximumSize, long freeSize, long extendedAccess, ulong extendedWrite)
    {
        fileHandle = handle;
        filePath = path;
        majorVersion = major;
        minorVersion = minor;
        attributes = fileAttributes;
        kind = pathType;
        settings = fileSettings;
        linkCount = numberOfLinks;
        modeBits = fileModeBits;
        fileSize = size;
        accessTime = lastAccessTime;
        writeTime = lastWrite;
        createdTime = creationTime;
        totalSize = maximumSize;
        availableSize = freeSize;
        extendedAccessTime = extendedAccess;
        extendedWriteTime = extendedWrite;
    }
    /// <summary>
    /// Copying shares the same handle, so disposing either copy closes it for both.
    /// </summary>
    private FileHandleHeader(FileHandleHeader source)
    {
        fileHandle = source.fileHandle;
        filePath = source.filePath;
        majorVersion = source.majorVersion;
        minorVersion = source.minorVersion;
        attributes = source.attributes;
        kind = source.kind;
        settings = source.settings;
        linkCount = source.linkCount;
        modeBits = source.modeBits;
        fileSize = source.fileSize;
        accessTime = source.accessTime;
        writeTime = source.writeTime;
        createdTime = source.createdTime;
        totalSize = source.totalSize;
        availableSize = source.availableSize;
        extendedAccessTime = source.extendedAccessTime;
        extendedWriteTime = source.extendedWriteTime;
    }
    /// <summary>
    /// After this the handle is closed for every copy that shares it, while the header's fields
    /// stay readable.
    /// </summary>
    public void Dispose()
    {
        GetHandle().Dispose();
        GC.SuppressFinalize(this);
    }
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder(nameof(FileHeader));
        sb.Append(" { ");
        if (PrintMembers(sb))
        { sb.Append(' '); }
        sb.Append('}');
        return sb.ToString();
    }
    public static bool operator !=(FileHandleHeader left, FileHandleHeader right)
    {
        return !(left == right);
    }
    public static bool operator ==(FileHandleHeader left, FileHandleHeader right)
    {
        return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
    }
    /// <summary>
    /// Hashes the contract, then all seventeen fields with the handle first, using the same
    /// multiply-by-minus-1521134295-and-add step as the other records.
    /// </summary>
    public override int GetHashCode()
    {
        return ((((((((((((((((EqualityComparer<Type>.Default.GetHashCode(GetEqualityContract()) * -1521134295
            + EqualityComparer<Microsoft.Win32.SafeHandles.SafeFileHandle>.Default.GetHashCode(fileHandle)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(filePath)) * -1521134295
            + EqualityComparer<ushort>.Default.GetHashCode(majorVersion)) * -1521134295
            + EqualityComparer<byte>.Default.GetHashCode(minorVersion)) * -1521134295
            + EqualityComparer<uint>.Default.GetHashCode(attributes)) * -1521134295
            + EqualityComparer<byte>.Default.GetHashCode(kind)) * -1521134295
            + EqualityComparer<uint>.Default.GetHashCode(settings)) * -1521134295
            + EqualityComparer<uint>.Default.GetHashCode(linkCount)) * -1521134295
            + EqualityComparer<ushort>.Default.GetHashCode(modeBits)) * -1521134295
            + EqualityComparer<uint>.Default.GetHashCode(fileSize)) * -1521134295
            + EqualityComparer<uint>.Default.GetHashCode(accessTime)) * -1521134295
            + EqualityComparer<uint>.Default.GetHashCode(writeTime)) * -1521134295
            + EqualityComparer<uint>.Default.GetHashCode(createdTime)) * -1521134295
            + EqualityComparer<long>.Default.GetHashCode(totalSize)) * -1521134295
            + EqualityComparer<long>.Default.GetHashCode(availableSize)) * -1521134295
            + EqualityComparer<long>.Default.GetHashCode(extendedAccessTime)) * -1521134295
            + EqualityComparer<ulong>.Default.GetHashCode(extendedWriteTime);
    }
    public override bool Equals(object obj)
    {
        return Equals(obj as FileHandleHeader);
    }
    public bool Equals(FileHandleHeader other)
    {
        // The handle is one of the compared fields. A copy made by the copy constructor shares it
        // and so equals its source.
        return ReferenceEquals(this, other) || (other is not null
            && GetEqualityContract() == other.GetEqualityContract()
            && EqualityComparer<Microsoft.Win32.SafeHandles.SafeFileHandle>.Default.Equals(fileHandle, other.fileHandle)
            && EqualityComparer<string>.Default.Equals(filePath, other.filePath)
            && EqualityComparer<ushort>.Default.Equals(majorVersion, other.majorVersion)
            && EqualityComparer<byte>.Default.Equals(minorVersion, other.minorVersion)
            && EqualityComparer<uint>.Default.Equals(attributes, other.attributes)
            && EqualityComparer<byte>.Default.Equals(kind, other.kind)
            && EqualityComparer<uint>.Default.Equals(settings, other.settings)
            && EqualityComparer<uint>.Default.Equals(linkCount, other.linkCount)
            && EqualityComparer<ushort>.Default.Equals(modeBits, other.modeBits)
            && EqualityComparer<uint>.Default.Equals(fileSize, other.fileSize)
            && EqualityComparer<uint>.Default.Equals(accessTime, other.accessTime)
            && EqualityComparer<uint>.Default.Equals(writeTime, other.writeTime)
            && EqualityComparer<uint>.Default.Equals(createdTime, other.createdTime)
            && EqualityComparer<long>.Default.Equals(totalSize, other.totalSize)
            && EqualityComparer<long>.Default.Equals(availableSize, other.availableSize)
            && EqualityComparer<long>.Default.Equals(extendedAccessTime, other.extendedAccessTime)
            && EqualityComparer<ulong>.Default.Equals(extendedWriteTime, other.extendedWriteTime));
    }
    private Microsoft.Win32.SafeHandles.SafeFileHandle GetHandle() => fileHandle;
    private Type GetEqualityContract() => typeof(FileHandleHeader);
    /// <summary>
    /// The handle is not printed, so two headers can print the same text while comparing unequal.
    /// Always returns true.
    /// </summary>
    private bool PrintMembers(StringBuilder sb)
    {
        sb.Append($"FilePath = {filePath}, MajorVersion = {majorVersion}, MinorVersion = {minorVersion}, Attributes = {attributes}, Kind = {kind}, Settings = {settings}, ");
        sb.Append($"LinkCount = {linkCount}, ModeBits = {modeBits}, FileSize = {fileSize}, AccessTime = {accessTime}, WriteTime = {writeTime}, CreatedTime = {createdTime}, ");
        sb.Append($"TotalSize = {totalSize}, AvailableSize = {availableSize}, ExtendedAccessTime = {extendedAccessTime}, ExtendedWriteTime = {extendedWriteTime}");
        return true;
    }
}
/// <summary>
/// A static class that declares no members.
/// </summary>
public static class TextFormatting
{
}
