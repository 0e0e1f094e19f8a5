using System.Windows.Forms;

namespace GALNOTO.Auth.GUI.Pages
{
    /// <summary>
    /// ウィザードの1ページ。FormAuth が State.NextPage に置かれたページを1枚ずつ表示する。
    /// </summary>
    public class Page : UserControl
    {
    }
}
