/*
 * Static shortcuts to the main window's Description and highlight colors. Both require
 * SharedState.mainWindow to be set.
 */
using EVNELOR.Data;

/// <summary>
/// メイン画面の明細書と強調色への静的な入口
/// </summary>
public static class ConfigAccess
{
    public static Description Current()
    {
        return SharedState.mainWindow.GetDescription();
    }

    public static HighlightColors ListStyle()
    {
        return SharedState.mainWindow.GetHighlightColors();
    }
}
