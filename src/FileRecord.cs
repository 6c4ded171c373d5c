/*
 * Holds a file entry's reference and sequence numbers, parent reference, name, path, size, and
 * directory and deleted flags as a struct. Equals, == and != compare all eight fields with the
 * default comparers, so strings match by ordinal, case-sensitive equality. GetHashCode folds the
 * same eight fields in the same order, so equal records hash alike. ToString writes a looked-up
 * label, then each field as name = value, inside braces.
 */
using System;
using System.Collections.Generic;

public partial struct FileRecord : IEquatable<FileRecord>
{
    private ulong fileReferenceNumber;
    private ushort sequenceNumber;
    private ulong parentReferenceNumber;
    private string name;
    private string path;
    private long size;
    private bool isDirectory;
    private bool isDeleted;

    /// <summary>
    /// Starts with a looked-up label and separator, then PrintMembers appends the fields.
    /// PrintMembers returns true, so a space always comes before the closing brace.
    /// </summary>
    public override readonly string ToString()
    {
        System.Text.StringBuilder a = new System.Text.StringBuilder(ResourceLookup.GetString(2041928175));

        a.Append(ResourceLookup.GetString(2041931909));

        if (PrintMembers(a))
        {
            a.Append(' ');
        }

        a.Append('}');

        return a.ToString();
    }

    public static bool operator !=(FileRecord a,
                                   FileRecord m)
    {
        return !(a == m);
    }

    public static bool operator ==(FileRecord a,
                                   FileRecord m)
    {
        return a.Equals(m);
    }

    public override readonly int GetHashCode()
    {
        // Each step multiplies the running value by -1521134295 and adds the next field's hash. In
        // the default unchecked context int overflow wraps around, so large values fold without
        // throwing.
        return ((((((EqualityComparer<ulong>.Default.GetHashCode(fileReferenceNumber) *
                    -1521134295 +
                    EqualityComparer<ushort>.Default.GetHashCode(sequenceNumber)) *
                   -1521134295 +
                   EqualityComparer<ulong>.Default.GetHashCode(parentReferenceNumber)) *
                  -1521134295 +
                  EqualityComparer<string>.Default.GetHashCode(name)) *
                 -1521134295 +
                 EqualityComparer<string>.Default.GetHashCode(path)) *
                -1521134295 +
                EqualityComparer<long>.Default.GetHashCode(size)) *
               -1521134295 +
               EqualityComparer<bool>.Default.GetHashCode(isDirectory)) *
               -1521134295 +
               EqualityComparer<bool>.Default.GetHashCode(isDeleted);
    }

    public override readonly bool Equals(object a)
    {
        // A boxed FileRecord is unboxed and compared field by field; null or any other type gives
        // false.
        return a is FileRecord && Equals((FileRecord) a);
    }

    public readonly bool Equals(FileRecord a)
    {
        // Stops at the first field that differs, so two records with the same reference number but
        // different sequence numbers are unequal.
        return EqualityComparer<ulong>.Default.Equals(fileReferenceNumber,
                                                      a.fileReferenceNumber
                                                     ) &&
               EqualityComparer<ushort>.Default.Equals(sequenceNumber,
                                                       a.sequenceNumber
                                                      ) &&
               EqualityComparer<ulong>.Default.Equals(parentReferenceNumber,
                                                      a.parentReferenceNumber) &&
               EqualityComparer<string>.Default.Equals(name,
                                                       a.name) &&
               EqualityComparer<string>.Default.Equals(path,
                                                       a.path) &&
               EqualityComparer<long>.Default.Equals(size,
                                                     a.size) &&
               EqualityComparer<bool>.Default.Equals(isDirectory,
                                                     a.isDirectory) &&
               EqualityComparer<bool>.Default.Equals(isDeleted,
                                                     a.isDeleted);
    }

    private readonly bool PrintMembers(System.Text.StringBuilder a)
    {
        a.Append("FileReferenceNumber = ").Append(fileReferenceNumber).Append(", SequenceNumber = ").Append(sequenceNumber).Append(", ParentReferenceNumber = ").Append(parentReferenceNumber).Append(", Name = ").Append(name).Append(", Path = ").Append(path).Append(", Size = ").Append(size).Append(", IsDirectory = ").Append(isDirectory).Append(", IsDeleted = ").Append(isDeleted);
        return true;
    }
}
