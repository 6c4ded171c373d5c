/*
 * Describes a file system entry by its volume serial and file index, object kind, attributes,
 * times, size, extension and short path. Only the object kind can be read or set from outside,
 * through a property.
 */
using System;
using System.IO;
using App.Widgets;

public record struct FileEntryInfo
{
    private ulong ntfsFileIndex;

    private ulong ntfsVolumeSerialNumber;

    private SystemObjectKind systemObjectType;

    private FileAttributes attributes;

    private DateTime creationTime;

    private DateTime lastAccessTime;

    private DateTime lastWriteTime;

    private long size;

    private string extension;

    private string completeShortPath;

    public SystemObjectKind SystemObjectType
    {
        // The getter is readonly, so reading the kind never copies or changes the struct.
        readonly get
        {
            return this.systemObjectType;
        }

        set
        {
            this.systemObjectType = value;
        }
    }
}
