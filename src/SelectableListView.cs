/*
 * Records which cell the last mouse press hit, and on request copies that cell's text to the
 * clipboard and lays a TextBox over it; the box's text goes back into the cell when it loses focus
 * or Enter is pressed.
 */
using System.Windows.Forms;

/// <summary>
/// セルを選んで編集できる ListView（ダブルクリックしたセルの文字列をクリップボードに写し、その場で書き換えられる）
/// </summary>
public class SelectableListView : ListView
{
    private ListViewItem currentItem;
    private ListViewItem.ListViewSubItem currentSubItem;
    private TextBox editor;

    public void MakeupListViewItem(ListViewItem.ListViewSubItem subItem)
    {
        currentSubItem = subItem;
    }

    public void MakeupListViewItem(ListViewItem item)
    {
        currentItem = item;
    }

    /// <summary>最後にクリックした列の番号（なければ -1）</summary>
    public int GetIndex()
    {
        if (currentItem == null || currentSubItem == null) return -1;
        // IndexOf on the recorded row gives the column, for example 0 for the first cell, or -1 if
        // the cell is not in that row.
        return currentItem.SubItems.IndexOf(currentSubItem);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        var hit = HitTest(e.Location);
        // Stored before base.OnMouseDown so MouseDown handlers already see the pressed cell; a
        // press on empty space stores null in both.
        MakeupListViewItem(hit.Item);
        MakeupListViewItem(hit.SubItem);
        base.OnMouseDown(e);
    }

    /// <summary>選んだセルの文字列をクリップボードに写し、セルの上で編集を始める</summary>
    public void ListViewItemTextToClipboard()
    {
        if (currentSubItem == null) return;
        // Clipboard.SetText throws on an empty string, so an empty cell leaves the clipboard as it
        // was but still gets an editor.
        if (currentSubItem.Text != string.Empty) Clipboard.SetText(currentSubItem.Text);
        // The handlers capture this cell, so a later press on another cell does not change where
        // this edit is written.
        var sub = currentSubItem;
        editor?.Dispose();
        editor = new TextBox { Bounds = sub.Bounds, Text = sub.Text };
        editor.Leave += (s, e) => EndEdit(sub);
        editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) EndEdit(sub); };
        Controls.Add(editor);
        editor.Focus();
    }

    private void EndEdit(ListViewItem.ListViewSubItem sub)
    {
        if (editor == null) return;
        var box = editor;
        // Cleared before the box is removed, so a Leave raised again during removal or disposal
        // finds null and returns at once.
        editor = null;
        sub.Text = box.Text;
        Controls.Remove(box);
        box.Dispose();
    }
}
