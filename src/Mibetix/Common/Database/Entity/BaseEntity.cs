namespace Mibetix.Common.Database.Entity;

public abstract record BaseEntity
{
    /// <summary>
    /// This stays 0 until assigned, and copies made with `with` carry it over.
    /// </summary>
    public int RowId { get; set; }

    /// <summary>
    /// Specialized constructor for use only with with expressions. Use the
    /// Create static method instead.
    /// </summary>
    protected BaseEntity(BaseEntity original) => RowId = original.RowId;

    /// <summary>
    /// Specialized constructor for child classes.
    /// </summary>
    protected BaseEntity()
    {
    }
}
