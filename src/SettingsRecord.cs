/*
 * Describes one setting by kind, name, size, two flags and a lock object, as a value that compares
 * field by field. Equals, == and GetHashCode all include the lock. Plain objects compare by
 * reference, so two separately created records differ even when every other field matches. Only
 * copies, which share the lock, stay equal. All setters are private, so a record's fields are set
 * only by its constructors.
 */
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Web;
using Microsoft.Win32.SafeHandles;

public sealed partial class SettingsRecord : IEquatable<SettingsRecord>
{
    private SettingKind _Kind;
    private long _Size;
    private bool _DataInitialised = false;
    private bool _IsDefault;
    private string _Name = string.Empty;
    /// <summary>
    /// Each record made by the public constructor gets its own lock instance. The copy constructor
    /// shares the source's lock instead.
    /// </summary>
    private Object _InitialiseLock = new object();

    public SettingsRecord()
    {
    }

    /// <summary>
    /// Assigns through the private setters and uses the lock passed in, so a caller can share one
    /// lock among several records.
    /// </summary>
    private SettingsRecord(SettingKind kind, string name, long size, bool dataInitialised, bool isDefault, object initialiseLock)
    {
        Kind = kind;
        Name = name;
        Size = size;
        DataInitialised = dataInitialised;
        IsDefault = isDefault;
        InitialiseLock = initialiseLock;
    }

    /// <summary>
    /// Copies every field, the lock reference included, so the copy is equal to the source.
    /// </summary>
    protected SettingsRecord(SettingsRecord other)
    {
        _Kind = other._Kind;
        _Name = other._Name;
        _Size = other._Size;
        _DataInitialised = other._DataInitialised;
        _IsDefault = other._IsDefault;
        _InitialiseLock = other._InitialiseLock;
    }

    public override string ToString()
    {
        // The text is built as two looked-up strings, then the member pairs, a space (PrintMembers
        // always returns true), and a closing brace.
        StringBuilder builder = new StringBuilder(StringLookup.Get(-1834242008));
        builder.Append(StringLookup.Get(-1834253357));
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    public static bool operator !=(SettingsRecord left, SettingsRecord right)
    {
        return !(left == right);
    }

    public static bool operator ==(SettingsRecord left, SettingsRecord right)
    {
        // Equal references, including two nulls, are equal; otherwise a non-null left operand
        // decides through Equals.
        return (object)left == (object)right || ((object)left != null && left.Equals(right));
    }

    public override int GetHashCode()
    {
        // Begins with the contract's hash, then multiplies by -1521134295 and adds each field's
        // hash in the same order Equals uses.
        int hash = EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
        hash = hash * -1521134295 + EqualityComparer<SettingKind>.Default.GetHashCode(_Kind);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_Name);
        hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_Size);
        hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_DataInitialised);
        hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_IsDefault);
        // The lock's hash is its reference hash, so records holding different locks usually hash
        // apart.
        return hash * -1521134295 + EqualityComparer<object>.Default.GetHashCode(_InitialiseLock);
    }

    public override bool Equals(object obj)
    {
        // Any argument that is not a SettingsRecord, or is null, yields false.
        return Equals(obj as SettingsRecord);
    }

    public bool Equals(SettingsRecord other)
    {
        if ((object)this == (object)other)
        {
            return true;
        }

        // Names compare ordinally and case-sensitively. The lock compares by reference.
        return (object)other != null
            && EqualityContract == other.EqualityContract
            && EqualityComparer<SettingKind>.Default.Equals(_Kind, other._Kind)
            && EqualityComparer<string>.Default.Equals(_Name, other._Name)
            && EqualityComparer<long>.Default.Equals(_Size, other._Size)
            && EqualityComparer<bool>.Default.Equals(_DataInitialised, other._DataInitialised)
            && EqualityComparer<bool>.Default.Equals(_IsDefault, other._IsDefault)
            && EqualityComparer<object>.Default.Equals(_InitialiseLock, other._InitialiseLock);
    }

    public SettingKind Kind { get => _Kind; private set => _Kind = value; }

    public string Name { get => _Name; private set => _Name = value; }

    public long Size { get => _Size; private set => _Size = value; }

    public bool DataInitialised { get => _DataInitialised; private set => _DataInitialised = value; }

    public bool IsDefault { get => _IsDefault; private set => _IsDefault = value; }

    public object InitialiseLock { get => _InitialiseLock; private set => _InitialiseLock = value; }

    /// <summary>
    /// Fixed to this sealed type, so the contract check passes for every non-null record.
    /// </summary>
    private Type EqualityContract => typeof(SettingsRecord);

    /// <summary>
    /// Writes the six fields as comma-separated "Name = value" pairs. The lock prints as its type
    /// name unless its ToString is overridden.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append($"Kind = {_Kind}, Name = {_Name}, Size = {_Size}, DataInitialised = {_DataInitialised}, IsDefault = {_IsDefault}, InitialiseLock = {_InitialiseLock}");
        return true;
    }
}
