/*
 * Immutable paging settings, with a page size of 50 unless set and no page index, that print
 * themselves in record style.
 */
using System.Text;

public sealed record QueryOptions
{
    #region Constructor

    /// <summary>
    ///     The default constructor.
    /// </summary>
    public QueryOptions()
    {
    }

    private QueryOptions(int pageSize, int? pageIndex = null)
    {
        PageSize = pageSize;
        PageIndex = pageIndex;
    }

    #endregion

    #region Property

    public int PageSize { get; init; } = 50;
    public int? PageIndex { get; init; }

    #endregion

    #region ToString

    public override string ToString()
    {
        var builder = new StringBuilder(nameof(QueryOptions));
        builder.Append(" { ");
        // PrintMembers reports whether it wrote any member; defaults give "QueryOptions { PageSize
        // = 50, PageIndex =  }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    #endregion
}
