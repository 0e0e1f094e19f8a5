/*
 * Exposes the match and error foreground and background colors through get and set methods and
 * paints a ListViewItem's two colors from one pair.
 */
using System.Drawing;
using System.Windows.Forms;

public sealed partial class HighlightColors
{
    /// <summary>一致の文字色</summary>
    public Color GetMatchForeColor() { return matchForeColor; }
    /// <summary>
    /// A new color reaches only rows painted afterwards; rows already painted keep theirs, since
    /// Color is a value type.
    /// </summary>
    public void SetMatchForeColor(Color value) { matchForeColor = value; }
    /// <summary>一致の背景色</summary>
    public Color GetMatchBackColor() { return matchBackColor; }
    public void SetMatchBackColor(Color value) { matchBackColor = value; }
    /// <summary>誤りの文字色</summary>
    public Color GetErrorForeColor() { return errorForeColor; }
    public void SetErrorForeColor(Color value) { errorForeColor = value; }
    /// <summary>誤りの背景色</summary>
    public Color GetErrorBackColor() { return errorBackColor; }
    public void SetErrorBackColor(Color value) { errorBackColor = value; }

    /// <summary>重複の可能性がある行（一致の色）</summary>
    public void ApplyMatchColors(ref ListViewItem item)
    {
        // Sets both colors, so a row painted here shows one consistent pair.
        item.ForeColor = matchForeColor;
        item.BackColor = matchBackColor;
    }

    /// <summary>重複・NG の行（誤りの色）</summary>
    public void ApplyErrorColors(ref ListViewItem item)
    {
        // Also repaints a row that already has the match colors, since both colors are
        // overwritten.
        item.ForeColor = errorForeColor;
        item.BackColor = errorBackColor;
    }

    /// <summary>ラベルの背景色</summary>
    public static Color LabelColor() { return defaultBackColor; }

    /// <summary>警告ラベルの背景色</summary>
    public static Color WarningColor() { return Color.MistyRose; }
}
