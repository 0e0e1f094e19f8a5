/*
 * Holds the foreground and background colours for marking matches and errors, plus an opaque
 * default background shared by all instances. The constructor fills the four instance colours
 * through their setters: navy on light cyan for matches and red on misty rose for errors.
 */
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
        this.SetMatchForeColor(System.Drawing.Color.Navy);
        this.SetMatchBackColor(System.Drawing.Color.LightCyan);
        this.SetErrorForeColor(System.Drawing.Color.Red);
        this.SetErrorBackColor(System.Drawing.Color.MistyRose);
    }
}
