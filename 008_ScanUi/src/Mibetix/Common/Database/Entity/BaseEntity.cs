namespace Mibetix.Common.Database.Entity;

/// <summary>
/// Base of all entities; RowId is zero until something assigns it.
/// </summary>
public abstract record BaseEntity
{
    //Properties
    private int mRowId;
    public int RowId
    {
        get => mRowId;
        set => mRowId = value;
    }

    //Methods
    protected BaseEntity(BaseEntity original)
    {
        RowId = original.RowId;
    }
    protected BaseEntity()
    {

    }
}
