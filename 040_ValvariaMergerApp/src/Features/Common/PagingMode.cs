/*
 * Named paging actions numbered one to five, so the default value zero matches none of them.
 */
namespace Valvaria.Merger.App.Features.Common
{
    public enum PagingMode
    {
        First = 1,
        Next = 2,
        Previous = 3,
        Last = 4,
        PageCountChange = 5
    }
}
