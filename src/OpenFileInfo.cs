/*
 * Bundles an open file handle with that file's name, access and share modes, attributes, sector
 * and cluster sizes, link count, kind, sizes, id and times. Everything is fixed through one
 * private constructor, so instances come only from within this type. The other values stay
 * readable after disposal.
 */
using System;
using Microsoft.Win32.SafeHandles;

public sealed partial class OpenFileInfo : System.IDisposable
{
    private readonly SafeFileHandle _SafeFileHandle;
    private readonly string _Name;
    private readonly uint _Access;
    private readonly uint _ShareMode;
    private readonly uint _Attributes;
    private readonly uint _SectorSize;
    private readonly uint _ClusterSize;
    private readonly byte _LinkCount;
    private readonly ushort _Kind;
    private readonly ulong _FileSize;
    private readonly ulong _AllocationSize;
    private readonly long _CreationTime;
    private readonly ulong _FileId;
    private readonly long _LastAccessTime;
    private readonly long _LastWriteTime;

    private OpenFileInfo(SafeFileHandle safeFileHandle, string name, uint access, uint shareMode, uint attributes, uint sectorSize, uint clusterSize, byte linkCount, ushort kind, ulong fileSize, ulong allocationSize, long creationTime, ulong fileId, long lastAccessTime, long lastWriteTime)
    {
        _SafeFileHandle = safeFileHandle;
        _Name = name;
        _Access = access;
        _ShareMode = shareMode;
        _Attributes = attributes;
        _SectorSize = sectorSize;
        _ClusterSize = clusterSize;
        _LinkCount = linkCount;
        _Kind = kind;
        _FileSize = fileSize;
        _AllocationSize = allocationSize;
        _CreationTime = creationTime;
        _FileId = fileId;
        _LastAccessTime = lastAccessTime;
        _LastWriteTime = lastWriteTime;
    }

    /// <summary>
    /// Disposing releases the handle, and suppressing finalization means no finalizer runs later
    /// for this object. A second call hands a second Dispose to the same handle.
    /// </summary>
    public void Dispose()
    {
        this.SafeFileHandle.Dispose();
        GC.SuppressFinalize(this);
    }

    public SafeFileHandle SafeFileHandle => _SafeFileHandle;
}
