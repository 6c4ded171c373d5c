/// <summary>
/// Entity that represents the data of a system element.
/// </summary>
public sealed class ElementAction : CheckableViewEntity
{
    public ElementAction()
    {
    }
    /// <summary>
    /// New elements start as Application until a caller sets SystemObjectType.
    /// </summary>
    private SystemObjectKind _systemObjectType = SystemObjectKind.Application;

    /// <summary>
    /// Starts empty rather than null, so readers of Element get a string before it is ever set.
    /// </summary>
    private string _element = string.Empty;
    public string Element
    {
        get
        {
            return _element;
        }
        set
        {
            _element = value;
        }
    }
    public SystemObjectKind SystemObjectType
    {
        get
        {
            return _systemObjectType;
        }
        set
        {
            _systemObjectType = value;
        }
    }
    private SystemManagerAction _actionType;
    /// <summary>
    /// Gets or sets the type of the action.
    /// </summary>
    public SystemManagerAction ActionType
    {
        get
        {
            return _actionType;
        }
        set
        {
            // Only ActionType raises a change notification, and only when the value actually
            // differs; Element, SystemObjectType and SystemManagerIncludedEntity change without
            // notifying bindings.
            if (_actionType != value)
            {
                _actionType = value;
                OnPropertyChanged();
            }
        }
    }
    /// <summary>
    /// Each element gets its own fresh included entity, so the property is not null unless a caller
    /// assigns null.
    /// </summary>
    private Mibetix.Common.Database.Entity.SystemManagerIncludedEntity _systemManagerIncludedEntity = new Mibetix.Common.Database.Entity.SystemManagerIncludedEntity();
    public Mibetix.Common.Database.Entity.SystemManagerIncludedEntity SystemManagerIncludedEntity
    {
        get { return _systemManagerIncludedEntity; }
        set { _systemManagerIncludedEntity = value; }
    }
}
