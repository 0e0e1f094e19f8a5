/*
 * Exposes the error fore and back colors from the main window's shared highlight colors, or from a
 * new default set when no main window exists. The choice is made once, when the instance is
 * created.
 */
using System.Drawing;

/// <summary>
/// 警告表示の色（メイン画面の強調色の「誤り」の組）
/// </summary>
public sealed class ColorSetting
{
    private readonly HighlightColors colors = SharedState.mainWindow != null ? SharedState.mainWindow.GetHighlightColors() : new HighlightColors();

    public Color AlertForeColor
    {
        get { return this.colors.GetErrorForeColor(); }
    }

    public Color AlertBackColor
    {
        get { return this.colors.GetErrorBackColor(); }
    }
}
