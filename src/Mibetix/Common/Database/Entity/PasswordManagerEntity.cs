using System;
using System.Text;

namespace Mibetix.Common.Database.Entity;

/// <summary>
/// Represents a password manager entry.
/// </summary>
public sealed record PasswordManagerEntity : BaseEntity
{
    /// <summary>
    /// Gets or sets the creation date of the entry.
    /// </summary>
    public DateTime CreationDate { get; set; } = DateTime.Now;

    /// <summary>
    /// Gets or sets the category identifier for the entry.
    /// </summary>
    public int CategoryId { get; set; }

    /// <summary>
    /// Gets or sets the name of the entry.
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the first content field.
    /// </summary>
    public byte[] Content1 { get; set; } = Array.Empty<byte>();

    /// <summary>
    /// Gets or sets the second content field.
    /// </summary>
    public byte[] Content2 { get; set; } = Array.Empty<byte>();

    /// <summary>
    /// Gets or sets the third content field.
    /// </summary>
    public byte[] Content3 { get; set; } = Array.Empty<byte>();

    /// <summary>
    /// Gets or sets the fourth content field.
    /// </summary>
    public byte[] Content4 { get; set; } = Array.Empty<byte>();

    /// <summary>
    /// Gets or sets the fifth content field.
    /// </summary>
    public byte[] Content5 { get; set; } = Array.Empty<byte>();

    /// <summary>
    /// Gets or sets the sixth content field.
    /// </summary>
    public byte[] Content6 { get; set; } = Array.Empty<byte>();

    /// <summary>
    /// Gets or sets the seventh content field.
    /// </summary>
    public byte[] Content7 { get; set; } = Array.Empty<byte>();

    /// <summary>
    /// Gets or sets the eighth content field.
    /// </summary>
    public byte[] Content8 { get; set; } = Array.Empty<byte>();

    /// <summary>
    /// Gets or sets the ninth content field.
    /// </summary>
    public byte[] Content9 { get; set; } = Array.Empty<byte>();

    /// <summary>
    /// Gets or sets a value indicating whether this entry is marked as favorite.
    /// </summary>
    public bool IsFavorite { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="PasswordManagerEntity"/> class.
    /// </summary>
    public PasswordManagerEntity() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="PasswordManagerEntity"/> class.
    /// </summary>
    /// <param name="categoryId">The category identifier.</param>
    /// <param name="name">The name of the entry.</param>
    /// <param name="content1">The first content field.</param>
    /// <param name="content2">The second content field.</param>
    /// <param name="content3">The third content field.</param>
    /// <param name="content4">The fourth content field.</param>
    private PasswordManagerEntity(int categoryId, string name, byte[] content1, byte[] content2, byte[] content3, byte[] content4) : this()
    {
        // Only the first four content fields are set here; Content5 to Content9 keep their
        // empty-array initialisers, and IsFavorite stays false.
        CategoryId = categoryId;
        Name = name;
        Content1 = content1;
        Content2 = content2;
        Content3 = content3;
        Content4 = content4;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PasswordManagerEntity"/> class.
    /// </summary>
    /// <param name="original">The entry to copy from.</param>
    private PasswordManagerEntity(PasswordManagerEntity original) : base(original)
    {
        // Copy constructor used by the with-expression. Every member, including CreationDate and
        // IsFavorite, is carried over; a member added later must also be listed here or copies
        // lose it.
        CreationDate = original.CreationDate;
        CategoryId = original.CategoryId;
        Name = original.Name;
        // The array references are assigned, not cloned, so a copy and its original share the same
        // content arrays, and writing into one array's bytes shows in both.
        Content1 = original.Content1;
        Content2 = original.Content2;
        Content3 = original.Content3;
        Content4 = original.Content4;
        Content5 = original.Content5;
        Content6 = original.Content6;
        Content7 = original.Content7;
        Content8 = original.Content8;
        Content9 = original.Content9;
        IsFavorite = original.IsFavorite;
    }

    /// <summary>
    /// Record equality compares array members by reference, not by content, so two entries holding
    /// equal bytes in separate arrays are not equal.
    /// </summary>
    protected override Type EqualityContract => typeof(PasswordManagerEntity);

    /// <summary>
    /// Creates a new <see cref="PasswordManagerEntity"/>.
    /// </summary>
    /// <param name="categoryId">The category identifier.</param>
    /// <param name="name">The name of the entry.</param>
    /// <param name="content1">The first content field.</param>
    /// <param name="content2">The second content field.</param>
    /// <param name="content3">The third content field.</param>
    /// <param name="content4">The fourth content field.</param>
    /// <returns>A new initialized password manager entry.</returns>
    public static PasswordManagerEntity Create(int categoryId, string name, byte[] content1, byte[] content2, byte[] content3, byte[] content4) 
        => new(categoryId, name, content1, content2, content3, content4);

    public override string ToString()
    {
        // The layout matches the category record: a type prefix, an opening part, the members, a
        // space when members were written, and a closing brace.
        StringBuilder stringBuilder = new(StringLookup.Get(-1834247252));

        stringBuilder.Append(StringLookup.Get(-1834253357));

        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator follows base members only when the base printed some, which keeps the
        // output free of a leading separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(StringLookup.Get(-1834248719));
        }

        builder.Append(StringLookup.Get(-1834248150));
        builder.Append(CreationDate.ToString());
        builder.Append(StringLookup.Get(-1834247352));
        builder.Append(CategoryId.ToString());
        builder.Append(StringLookup.Get(-1834247839));
        builder.Append(Name);
        builder.Append(StringLookup.Get(-1834247310));
        // Appending a byte array goes through the object overload, which writes the array's
        // ToString result rather than its bytes.
        builder.Append(Content1);
        builder.Append(StringLookup.Get(-1834247322));
        builder.Append(Content2);
        builder.Append(StringLookup.Get(-1834247414));
        builder.Append(Content3);
        builder.Append(StringLookup.Get(-1834247362));
        builder.Append(Content4);
        builder.Append(StringLookup.Get(-1834247390));
        builder.Append(Content5);
        builder.Append(StringLookup.Get(-1834247466));
        builder.Append(Content6);
        builder.Append(StringLookup.Get(-1834247430));
        builder.Append(Content7);
        builder.Append(StringLookup.Get(-1834247442));
        builder.Append(Content8);
        builder.Append(StringLookup.Get(-1834247534));
        builder.Append(Content9);
        // The flag is written last. A new member placed after it would also need its own label
        // line, and the same member in the copy constructor.
        builder.Append(StringLookup.Get(-1834247546));
        builder.Append(IsFavorite.ToString());
        return true;
    }
}
