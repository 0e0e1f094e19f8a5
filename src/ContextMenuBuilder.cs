/*
 * Builds the item array for a context menu with three groups split by separators: one transform
 * item at the top, a submenu of five text transforms, and an auto-input toggle. Two CreateMenuItem
 * overloads wire the clicks, one passing the click event straight to a handler and the other
 * sending it to ApplyTransform with the item's string transform. The overload used for each call
 * is chosen by the signature of the method group passed in. The auto-input item's state is read
 * from SharedState config once, when the menu is built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class ContextMenuBuilder
{
    /// <summary>
    /// コンテキストメニューの項目を作成
    /// </summary>
    /// <returns></returns>
    public ToolStripItem[] BuildMenuItems()
    {
        List<ToolStripItem> items = new List<ToolStripItem>();
        ToolStripItem copyItem = CreateMenuItem("", CopyTransform, Resources2.IconImage03(), false);
        items.Add(copyItem);
        items.Add(new ToolStripSeparator { Size = new Size(205, 22) });
        ToolStripMenuItem subMenu = new ToolStripMenuItem("");
        // The submenu is filled before it is added, so the returned array already holds its
        // complete tree.
        subMenu.DropDownItems.AddRange(BuildSubMenuItems());
        items.Add(subMenu);
        items.Add(new ToolStripSeparator { Size = new Size(205, 22) });
        items.Add(BuildAutoInputItem());
        return items.ToArray();
    }

    private ToolStripItem[] BuildSubMenuItems()
    {
        return new ToolStripItem[] {
            CreateMenuItem(ResourceStrings.ResourceString20(), SearchTransform, Resources2.IconImage14(), false),
            CreateMenuItem(ResourceStrings.ResourceString18(), QuoteTransform, null, false),
            CreateMenuItem(ResourceStrings.ResourceString21(), UnquoteTransform, Resources2.IconImage14(), false),
            CreateMenuItem(ResourceStrings.ResourceString19(), PlainTransform, null, false),
            CreateMenuItem(ResourceStrings.ResourceString17(), RawTransform, null, false)
        };
    }

    private ToolStripItem BuildAutoInputItem()
    {
        // Checked mirrors EnableAutoInput only at build time, and this code does not update it if
        // the setting changes while the menu exists.
        ToolStripItem autoInputItem = CreateMenuItem(ResourceStrings.ResourceString22(), ToggleAutoInput, null, SharedState.Config.GeneralConfig.EnableAutoInput);
        // When the clipboard viewer is disabled, the item stays visible but greyed out and keeps
        // its checked state.
        if (SharedState.Config.GeneralConfig.DisableClipboardViewer)
        {
            autoInputItem.Enabled = false;
        }
        return autoInputItem;
    }

    private ToolStripItem CreateMenuItem(string text, Action<object, EventArgs> onClick, Image image, bool isChecked)
    {
        ToolStripMenuItem menuItem = new ToolStripMenuItem { Image = image, Size = new Size(220, 22), Text = text, Checked = isChecked };
        // Binding onClick.Invoke as an EventHandler passes sender and EventArgs through unchanged.
        menuItem.Click += onClick.Invoke;
        return menuItem;
    }

    private ToolStripItem CreateMenuItem(string text, Func<string, string> transform, Image image, bool isChecked)
    {
        ToolStripMenuItem menuItem = new ToolStripMenuItem { Image = image, Size = new Size(220, 22), Text = text, Checked = isChecked };
        // The lambda ignores sender and args, and each item captures its own transform for
        // ApplyTransform.
        menuItem.Click += (sender, e) => ApplyTransform(transform);
        return menuItem;
    }
}
