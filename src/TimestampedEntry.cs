public sealed partial class TimestampedEntry : System.IEquatable<TimestampedEntry>
{
    private uint id;
    /// <summary>
    /// Set to local DateTime.Now when the object is made, so two default entries built at different
    /// ticks compare unequal even with equal id and text.
    /// </summary>
    private System.DateTime timestamp = System.DateTime.Now;
    private string text = string.Empty;

    public TimestampedEntry()
    {
    }

    /// <summary>
    /// Assigns through the private setters with no checks; a null text is stored as given.
    /// </summary>
    private TimestampedEntry(uint id, System.DateTime timestamp, string text)
    {
        this.SetId(id);
        this.SetTimestamp(timestamp);
        this.SetText(text);
    }

    /// <summary>
    /// Copies all three fields, the timestamp included, so the copy equals its source.
    /// </summary>
    private TimestampedEntry(TimestampedEntry other)
    {
        this.id = other.id;
        this.timestamp = other.timestamp;
        this.text = other.text;
    }

    public override string ToString()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder(StringLookup.Get(91625225));
        builder.Append(StringLookup.Get(91635469));
        // PrintMembers always returns true, so a space always goes before the closing brace.
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    public static bool operator !=(TimestampedEntry left, TimestampedEntry right)
    {
        return !(left == right);
    }

    public static bool operator ==(TimestampedEntry left, TimestampedEntry right)
    {
        // Two nulls or one instance are equal, and a null left with a non-null right is not;
        // otherwise Equals(object) decides.
        if ((object)left == (object)right)
            return true;
        return (object)left != null && left.Equals((object)right);
    }

    public override int GetHashCode()
    {
        // Hashes the same type, id, timestamp and text that Equals compares, so equal entries hash
        // alike.
        return ((System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode(this.GetEqualityContract()) * -1521134295 + System.Collections.Generic.EqualityComparer<uint>.Default.GetHashCode(this.id)) * -1521134295 + System.Collections.Generic.EqualityComparer<System.DateTime>.Default.GetHashCode(this.timestamp)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.text);
    }

    public override bool Equals(object obj)
    {
        return this.Equals(obj as TimestampedEntry);
    }

    public bool Equals(TimestampedEntry other)
    {
        if ((object)this == (object)other)
            return true;
        // The class is sealed, so this type check passes for any non-null other.
        if ((object)other != null && this.GetEqualityContract() == other.GetEqualityContract())
        {
            System.Collections.Generic.EqualityComparer<uint> equalityComparer1 = System.Collections.Generic.EqualityComparer<uint>.Default;
            if (equalityComparer1.Equals(this.id, other.id))
            {
                System.Collections.Generic.EqualityComparer<System.DateTime> equalityComparer2 = System.Collections.Generic.EqualityComparer<System.DateTime>.Default;
                // DateTime equality compares ticks and ignores Kind; text is compared ordinally
                // and case-sensitively.
                if (equalityComparer2.Equals(this.timestamp, other.timestamp) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.text, other.text))
                    return true;
            }
        }
        return false;
    }

    private void SetId(uint value) => this.id = value;

    private void SetTimestamp(System.DateTime value) => this.timestamp = value;

    private void SetText(string value) => this.text = value;

    private System.Type GetEqualityContract() => typeof(TimestampedEntry);

    private bool PrintMembers(System.Text.StringBuilder builder)
    {
        builder.Append($"Id = {this.id}, Timestamp = {this.timestamp}, Text = {this.text}");
        return true;
    }
}
