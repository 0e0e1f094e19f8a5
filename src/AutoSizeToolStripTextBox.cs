/*
 * Sizes a toolbar text box to fill the width left over by the owner strip's other items, sharing
 * that space evenly when several such text boxes sit on the strip. On the overflow menu or a
 * vertical strip it keeps its default size.
 */
using System.Windows.Forms;

public sealed class AutoSizeToolStripTextBox : ToolStripTextBox
{
    public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize)
    {
        if (this.IsOnOverflow || this.Owner.Orientation == Orientation.Vertical)
            return DefaultSize;
        int width = this.Owner.DisplayRectangle.Width;
        if (this.Owner.OverflowButton.Visible)
            width -= this.Owner.OverflowButton.Width +
              this.Owner.OverflowButton.Margin.Horizontal;
        // Text boxes give up only their margins, and every other item gives up its width plus
        // margins. Example: display width 500 and an overflow button of 10 with margin 2 leaves
        // 488; a 40-wide button with margin 2 leaves 446; two text boxes with margin 2 each leave
        // 442, split to 221.
        int numTextTools = 0;
        foreach (ToolStripItem item in this.Owner.Items)
            if (!item.IsOnOverflow)
                if (item is AutoSizeToolStripTextBox)
                {
                    numTextTools++;
                    width -= item.Margin.Horizontal;
                }
                else
                {
                    width -= item.Width + item.Margin.Horizontal;
                }
        if (numTextTools > 1)
            width = width / numTextTools;
        // Results narrower than the default width are raised to that width, so a crowded strip
        // cannot shrink the box below its default width.
        if (width < DefaultSize.Width)
            width = DefaultSize.Width;
        var result = base.GetPreferredSize(constrainingSize);
        result.Width = width;
        return result;
    }
}
