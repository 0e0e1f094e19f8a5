using System.Windows.Forms;
using System.Drawing;
using GALNOTO.Auth.Models;

public sealed partial class HighlightColors
{
    /// <summary>
    /// Three-component FromArgb gives full alpha (255), so this background colour is opaque.
    /// </summary>
    private static readonly System.Drawing.Color defaultBackColor = System.Drawing.Color.FromArgb(255, 250, 240);

    private System.Drawing.Color matchForeColor;

    private System.Drawing.Color matchBackColor;

    private System.Drawing.Color errorForeColor;
    private System.Drawing.Color errorBackColor;

    public HighlightColors()
    {
        this.bqb(System.Drawing.Color.Navy);
        this.bqc(System.Drawing.Color.LightCyan);
        this.bqd(System.Drawing.Color.Red);
        this.bqe(System.Drawing.Color.MistyRose);
    }
}
