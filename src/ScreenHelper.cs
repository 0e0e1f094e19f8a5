using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 位置に関する便利機能を提供します。
/// </summary>
public static class ScreenHelper
{
    /// <summary>
    /// 指定したポイントがいずれかのモニター上にある場合 true。
    /// </summary>
    public static bool IsVisibleOnScreen(Point point)
    {
        return IsPointOnAnyScreen(point);
    }

    /// <summary>
    /// 指定したポイントがいずれかの画面の作業領域上にあれば true。
    /// （マルチモニタ環境を考慮）
    /// </summary>
    /// <param name="point">判定する座標</param>
    /// <returns>いずれかの画面に属する場合 true</returns>
    public static bool IsPointOnAnyScreen(Point point)
    {
        foreach (Screen screen in Screen.AllScreens)
        {
            // WorkingArea leaves out the taskbar and docked bars, and Contains leaves out the
            // right and bottom edges, so points there return false.
            if (screen.WorkingArea.Contains(point))
            {
                return true;
            }
        }
        return false;
    }
}
