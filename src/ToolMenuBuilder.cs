/*
 * Builds a fixed set of ten menu items: three that open links, four whose clicks call methods of
 * this class, and three separators between groups. Two CreateMenuItem overloads do the
 * construction. The one taking a URL wires the click to OpenLink. The other wires it to a given
 * handler. Both size items at 205×22.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class ToolMenuBuilder
{
    /// <summary>
    /// Expression-bodied, so every call creates fresh item instances rather than returning shared
    /// ones.
    /// </summary>
    public ToolStripItem[] CreateMenuItems() => new ToolStripItem[]
    {
        CreateMenuItem(
            image: Resources2.IconImage10(),
            text: ResourceStrings.ResourceString16(),
            url: EVNELOR.Data.ConstText.urlEVNELOR
        ),
        CreateMenuItem(
            image: Resources2.IconImage04(),
            text: ResourceStrings.ResourceString15(),
            url: EVNELOR.Data.ConstText.urlHelp
        ),
        new ToolStripSeparator { Size = new Size(205, 22) },
        CreateMenuItem(
            image: Resources2.IconImage13(),
            text: ResourceStrings.ResourceString14(),
            url: EVNELOR.Data.ConstText.urlContact
        ),
        new ToolStripSeparator { Size = new Size(205, 22) },
        CreateMenuItem(
            text: ResourceStrings.ResourceString13(),
            onclick: (_, __) => ShowVersion(),
            image: null
        ),
        new ToolStripSeparator { Size = new Size(205, 22) },
        CreateMenuItem(
            text: StringTable.GetString(-2018598426),
            onclick: (_, __) => ShowLicenseWizard(),
            image: null
        ),
        CreateMenuItem(
            text: StringTable.GetString(-2018598459),
            onclick: (_, __) => ShowSettings(),
            image: Resources2.IconImage06()
        ),
        CreateMenuItem(
            text: StringTable.GetString(-2018598488),
            onclick: (_, __) => OpenSettingFolder(),
            image: Resources2.IconImage05()
        ),
    };

    /// <summary>
    /// Named arguments select this overload: passing onclick picks it, even when image is null.
    /// </summary>
    private ToolStripItem CreateMenuItem(string text, Action<object, EventArgs> onclick, Image image)
    {
        var item = new ToolStripMenuItem
        {
            Size = new Size(205, 22),
            Text = text,
        };
        // A null image leaves the item with no image instead of assigning one.
        if (image != null)
        {
            item.Image = image;
        }
        // The Action is adapted to the Click event's EventHandler signature through its Invoke
        // method.
        item.Click += onclick.Invoke;
        return item;
    }

    private ToolStripItem CreateMenuItem(Image image, string text, string url)
    {
        var item = new ToolStripMenuItem
        {
            Image = image,
            Size = new Size(205, 22),
            Text = text,
        };
        // Each lambda captures its own url parameter, so every link item opens the address it was
        // built with.
        item.Click += (_, __) => OpenLink(url);
        return item;
    }
}
