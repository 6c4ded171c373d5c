using System;
using System.Text;

namespace Mibetix.Common.Database.Entity;

/// <summary>
/// Represents a category for organizing password manager entries.
/// </summary>
public sealed record PasswordManagerCategoryEntity : BaseEntity
{
    /// <summary>
    /// Gets or sets the creation date of the category.
    /// </summary>
    public DateTime CreationDate { get; set; } = DateTime.Now;

    /// <summary>
    /// Gets or sets the unique identifier for the category.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets the name of the category.
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="PasswordManagerCategoryEntity"/> class.
    /// </summary>
    public PasswordManagerCategoryEntity() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="PasswordManagerCategoryEntity"/> class.
    /// </summary>
    /// <param name="id">The unique identifier of the category.</param>
    /// <param name="name">The name of the category.</param>
    private PasswordManagerCategoryEntity(int id, string name) : this() 
    {
        // The chained parameterless constructor runs the field initialisers first, so CreationDate
        // is set to the local time of creation before the id and name are assigned.
        Id = id;
        Name = name;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PasswordManagerCategoryEntity"/> class.
    /// </summary>
    /// <param name="original">The category to copy from.</param>
    private PasswordManagerCategoryEntity(PasswordManagerCategoryEntity original) : base(original)
    {
        // Copy constructor used by the with-expression; CreationDate is carried over rather than
        // re-stamped, so a copy keeps the original's date.
        CreationDate = original.CreationDate;
        Id = original.Id;
        Name = original.Name;
    }

    /// <summary>
    /// Equality requires both sides to report this exact type, so records of other types never
    /// compare equal even with matching members.
    /// </summary>
    protected override Type EqualityContract => typeof(PasswordManagerCategoryEntity);

    /// <summary>
    /// Creates a new <see cref="PasswordManagerCategoryEntity"/>.
    /// </summary>
    /// <param name="id">The unique identifier of the category.</param>
    /// <param name="name">The name of the category.</param>
    /// <returns>A new initialized category.</returns>
    public static PasswordManagerCategoryEntity Create(int id, string name) 
        => new(id, name);

    public override string ToString()
    {
        StringBuilder stringBuilder = new(StringLookup.Get(-1834247266));

        stringBuilder.Append(StringLookup.Get(-1834253357));

        // A trailing space is added only when PrintMembers reports that it wrote something. It
        // always returns true here, so the space always appears before the closing brace.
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
        // The separator is written only when the base type printed members, so the first member of
        // this type is not preceded by a stray separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(StringLookup.Get(-1834248719));
        }

        // The member order here fixes the printed text; anything that parses or compares ToString
        // output depends on it.
        builder.Append(StringLookup.Get(-1834248150));
        builder.Append(CreationDate.ToString());
        builder.Append(StringLookup.Get(-1834247246));
        builder.Append(Id.ToString());
        builder.Append(StringLookup.Get(-1834247839));
        builder.Append(Name);
        return true;
    }
}
