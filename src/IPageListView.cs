/// <summary>
/// 結果ページ（メイン画面のタブ）の共通操作
/// </summary>
public interface IPageListView
{
    void Reload();
    void ClearAll();
    void ClearSelection();
}
