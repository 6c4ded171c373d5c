/*
 * Holds one file system item's kind, attributes, three timestamps, size and two strings, plus a
 * flag that marks it as holding nothing. The eight-argument constructor sets the values through
 * private setters, and the copy constructor duplicates every field directly. After that, only
 * SetIsEmpty changes state from outside the class. Equals and GetHashCode both cover every field,
 * the flag included, and the == and != operators go through Equals. ToString lists the public
 * properties as name and value pairs but leaves out the flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using App.Widgets;

public sealed partial class FileSystemEntry : IEquatable<FileSystemEntry>
{
        #region Fields

        private SystemObjectKind systemObjectType;
        private FileAttributes attributes;
        private DateTime creationTime;
        private DateTime lastAccessTime;
        private DateTime lastWriteTime;
        private long size;
        private string deviceId = string.Empty;
        private string id = string.Empty;
        /// <summary>
        /// This is the only field that neither constructor argument sets, and SetIsEmpty can change
        /// it later. Because Equals and GetHashCode include it, flipping it on an entry stored in a
        /// hash set or dictionary leaves that entry under a stale hash.
        /// </summary>
        private bool isEmpty;

        #endregion Fields

        #region Constructors

        #region FileSystemEntry()
        /// <summary>
        /// This constructor leaves every field at its default: the two strings empty, isEmpty false
        /// and the dates at DateTime's default.
        /// </summary>
        private FileSystemEntry()
        {
        }
        #endregion FileSystemEntry()
        
        #region FileSystemEntry(SystemObjectKind systemObjectType, FileAttributes attributes, DateTime creationTime, DateTime lastAccessTime, DateTime lastWriteTime, long size, string deviceId, string id)
        /// <summary>
        /// Goes through the property setters rather than the fields; isEmpty is not a parameter
        /// and stays false.
        /// </summary>
        internal FileSystemEntry(SystemObjectKind systemObjectType, 
                           FileAttributes attributes, 
                           DateTime creationTime, 
                           DateTime lastAccessTime, 
                           DateTime lastWriteTime, 
                           long size,
                           string deviceId,
                           string id)
        {
            // The guard in this setter only skips writing a value that is already stored. It
            // raises nothing, so this works exactly like a plain assignment.
            SystemObjectType = systemObjectType;

            Attributes = attributes;
            CreationTime = creationTime;
            LastAccessTime = lastAccessTime;
            LastWriteTime = lastWriteTime;
            Size = size;
            DeviceId = deviceId;
            Id = id;
        }
        #endregion FileSystemEntry(SystemObjectKind systemObjectType, FileAttributes attributes, DateTime creationTime, DateTime lastAccessTime, DateTime lastWriteTime, long size, string deviceId, string id)

        /// <summary>
        /// Copies every field, isEmpty included, without running setters, so the copy equals the
        /// source under Equals.
        /// </summary>
        private FileSystemEntry(FileSystemEntry source)
        {
	        this.systemObjectType = source.systemObjectType;
	        this.attributes = source.attributes;
	        this.creationTime = source.creationTime;
	        this.lastAccessTime = source.lastAccessTime;
	        this.lastWriteTime = source.lastWriteTime;
	        this.size = source.size;
            this.deviceId = source.deviceId;
	        this.id = source.id;
	        this.isEmpty = source.isEmpty;
        }

        #endregion

	    #region Public Properties

	    public SystemObjectKind SystemObjectType
	    {
	        get
	        {
	            return this.systemObjectType;
	        }
            private set
            {
                if (this.systemObjectType != value)
                {
                    this.systemObjectType = value;
                }
            }
	    }

	    /// <summary>
	    /// Every setter is private, so nothing outside this class can change these values once an
	    /// entry is built.
	    /// </summary>
	    public FileAttributes Attributes { get => this.attributes; private set => this.attributes = value; }

	    public DateTime CreationTime { get => this.creationTime; private set => this.creationTime = value; }

	    public DateTime LastAccessTime { get => this.lastAccessTime; private set => this.lastAccessTime = value; }

	    public DateTime LastWriteTime { get => this.lastWriteTime; private set => this.lastWriteTime = value; }

	    public long Size { get => this.size; private set => this.size = value; }

	    /// <summary>
	    /// The entry's full path; a folder's ends with a separator.
	    /// </summary>
	    public string DeviceId { get => this.deviceId; private set => this.deviceId = value; }

	    /// <summary>
	    /// The entry's name as the find gave it.
	    /// </summary>
	    public string Id { get => this.id; private set => this.id = value; }

	    #endregion Public Properties

        /// <summary>
        /// Marks a folder as holding nothing (true) or not (false); the search sets it while it lists
        /// the folder.
        /// </summary>
        public void SetIsEmpty(bool value) => this.isEmpty = value;

        /// <summary>
        /// Whether the folder was found holding nothing.
        /// </summary>
        public bool IsEmpty() => this.isEmpty;

        #region ToString
        public override string ToString()
        {
            // The text starts with two looked-up pieces. The member pairs follow, then a space and
            // a closing brace.
            StringBuilder builder = new StringBuilder(StringLookup.Get(-1834243350));
            builder.Append(StringLookup.Get(-1834253357));

            // PrintMembers always returns true, so the space before the brace is always written.
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Writes the public properties as "Name = value" pairs, as a record does; always true.
        /// </summary>
        private bool PrintMembers(StringBuilder builder)
        {
            // Interpolation formats the enum, dates and size with the current culture, so the same
            // entry can print differently on machines with other settings.
            builder.Append($"{nameof(SystemObjectType)} = {SystemObjectType}, {nameof(Attributes)} = {Attributes}, ");
            builder.Append($"{nameof(CreationTime)} = {CreationTime}, {nameof(LastAccessTime)} = {LastAccessTime}, {nameof(LastWriteTime)} = {LastWriteTime}, ");
            // isEmpty is not printed, so two entries that differ only in that flag print alike
            // even though Equals tells them apart.
            builder.Append($"{nameof(Size)} = {Size}, {nameof(DeviceId)} = {DeviceId}, {nameof(Id)} = {Id}");
            return true;
        }
        #endregion ToString




        #region Operators

        public static bool operator !=(FileSystemEntry fsoVersionInformation1, FileSystemEntry fsoVersionInformation2)
        {
            return !(fsoVersionInformation1 == fsoVersionInformation2);
        }

        /// <summary>
        /// Two nulls, or the same instance, give true here. A null left side with a non-null right
        /// side gives false without calling Equals.
        /// </summary>
        public static bool operator ==(FileSystemEntry fsoVersionInformation1, FileSystemEntry fsoVersionInformation2)
        {
            return ReferenceEquals(fsoVersionInformation1, fsoVersionInformation2) || (fsoVersionInformation1 is not null && fsoVersionInformation1.Equals(fsoVersionInformation2));
        }
        #endregion Operators




        #region Hash and Equal
        public override int GetHashCode()
        {
            // Starting from the type's hash, each step multiplies the running total by the same
            // constant and adds the next field's hash, letting integer overflow wrap. The fields
            // go in the same order Equals checks them, so equal entries always hash alike.
            return ((((((((EqualityComparer<Type>.Default.GetHashCode(GetType()) * -1521134295 +

                   EqualityComparer<SystemObjectKind>.Default.GetHashCode(systemObjectType)) * -1521134295 +
                   EqualityComparer<FileAttributes>.Default.GetHashCode(attributes)) * -1521134295 +
                   EqualityComparer<DateTime>.Default.GetHashCode(creationTime)) * -1521134295 +
                   EqualityComparer<DateTime>.Default.GetHashCode(lastAccessTime)) * -1521134295 +
                   EqualityComparer<DateTime>.Default.GetHashCode(lastWriteTime)) * -1521134295 +
                   EqualityComparer<long>.Default.GetHashCode(size)) * -1521134295 +
                   EqualityComparer<string>.Default.GetHashCode(deviceId)) * -1521134295 +
                   EqualityComparer<string>.Default.GetHashCode(id)) * -1521134295 +
                   EqualityComparer<bool>.Default.GetHashCode(isEmpty);
        }

        public override bool Equals(object? obj)
        {
            // An object of any other type becomes null through the as cast, which makes the result
            // false.
            return Equals(obj as FileSystemEntry);
        }

        public bool Equals(FileSystemEntry? other)
        {
            // String fields compare by ordinal and are case-sensitive. For example, DeviceId
            // values "C:\Data\" and "c:\data\" make two entries unequal even when every other
            // field matches.
            return ReferenceEquals(this, other) || (other is not null && GetType() == other.GetType() &&

                                                    EqualityComparer<SystemObjectKind>.Default.Equals(systemObjectType, other.systemObjectType) &&
                                                    EqualityComparer<FileAttributes>.Default.Equals(attributes, other.attributes) &&
                                                    EqualityComparer<DateTime>.Default.Equals(creationTime, other.creationTime) &&
                                                    EqualityComparer<DateTime>.Default.Equals(lastAccessTime, other.lastAccessTime) &&
                                                    EqualityComparer<DateTime>.Default.Equals(lastWriteTime, other.lastWriteTime) &&
                                                    EqualityComparer<long>.Default.Equals(size, other.size) &&
                                                    EqualityComparer<string>.Default.Equals(deviceId, other.deviceId) &&
                                                    EqualityComparer<string>.Default.Equals(id, other.id) &&
                                                    EqualityComparer<bool>.Default.Equals(isEmpty, other.isEmpty));
        }

        #endregion Hash and Equal
}
