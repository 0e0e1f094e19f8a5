/*
 * Orders ListViewItems by the text of one subitem column, compared case-insensitively under the
 * current UI culture. Ascending keeps the comparer's sign, Descending negates it, and None treats
 * every pair as equal.
 */
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

public sealed class ListViewItemComparer : IComparer
{
    private CaseInsensitiveComparer _comparer;
    private int _sortColumn;
    private SortOrder _sortOrder;

    public ListViewItemComparer ()
    {
        // With the order at None, every comparison returns 0 until a caller sets an order. The
        // column defaults to 0.
        SetSortOrder ( SortOrder.None );
        _comparer = new CaseInsensitiveComparer ( CultureInfo.CurrentUICulture );
    }

    public int GetSortColumn ()
    {
        return _sortColumn;
    }

    public void SetSortColumn ( int column )
    {
        _sortColumn = column;
    }

    public SortOrder GetSortOrder ()
    {
        return _sortOrder;
    }

    public void SetSortOrder ( SortOrder order )
    {
        _sortOrder = order;
    }

    public int Compare ( object x, object y )
    {
        int result = 0;
        ListViewItem itemX = x as ListViewItem;
        ListViewItem itemY = y as ListViewItem;
        // The sort column must be a valid subitem index in both items.
        result = _comparer.Compare ( itemX.SubItems[GetSortColumn ()].Text, itemY.SubItems[GetSortColumn ()].Text );
        if ( GetSortOrder () == SortOrder.Ascending )
        {
            return result;
        }
        if ( GetSortOrder () == SortOrder.Descending )
        {
            return -result;
        }
        return 0;
    }
}
