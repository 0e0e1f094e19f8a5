using System.Drawing;
using System.Windows.Forms;

public sealed partial class HighlightColors
{
    /// <summary>一致の文字色</summary>
    public Color bqb() { return matchForeColor; }
    public void bqb(Color value) { matchForeColor = value; }
    /// <summary>一致の背景色</summary>
    public Color bqc() { return matchBackColor; }
    public void bqc(Color value) { matchBackColor = value; }
    /// <summary>誤りの文字色</summary>
    public Color bqd() { return errorForeColor; }
    public void bqd(Color value) { errorForeColor = value; }
    /// <summary>誤りの背景色</summary>
    public Color bqe() { return errorBackColor; }
    public void bqe(Color value) { errorBackColor = value; }

    /// <summary>重複の可能性がある行（一致の色）</summary>
    public void bqb(ref ListViewItem item)
    {
        item.ForeColor = matchForeColor;
        item.BackColor = matchBackColor;
    }

    /// <summary>重複・NG の行（誤りの色）</summary>
    public void bqc(ref ListViewItem item)
    {
        item.ForeColor = errorForeColor;
        item.BackColor = errorBackColor;
    }

    /// <summary>ラベルの背景色</summary>
    public static Color cty() { return defaultBackColor; }

    /// <summary>警告ラベルの背景色</summary>
    public static Color WarningColor() { return Color.MistyRose; }
}
