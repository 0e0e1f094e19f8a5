/*
 * Builds the items for a context menu: two separators followed by one entry that, when clicked,
 * passes the main window's current description to CharacterCounter.ShowCount. Every item gets the
 * same 205 by 22 size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class ContextMenuBuilder2
{
    public ContextMenuBuilder2()
    {
    }
    public ToolStripItem[] CreateMenuItems()
    {
        // The handler reads the description at click time, not when the menu is built.
        ToolStripItem[] items = new ToolStripItem[] { this.CreateSeparator(), this.CreateSeparator(), this.CreateMenuItem("文字数をカウント", (object sender, EventArgs e) => { CharacterCounter.ShowCount(SharedState.mainWindow.GetDescription()); }) };
        return items;
    }
    private ToolStripItem CreateMenuItem(string text, Action<object, EventArgs> onClick)
    {
        var item = new ToolStripMenuItem();
        item.Size = new Size(205, 22);
        item.Text = text;
        // Wrapping the Action in an EventHandler lets it subscribe to Click, since both take
        // (object, EventArgs).
        item.Click += new EventHandler(onClick);
        return item;
    }
    public ToolStripSeparator CreateSeparator()
    {
        var item = new ToolStripSeparator();
        item.Size = new Size(205, 22);
        return item;
    }
}
