/*
 * Adds a problems-only toggle and a text box to toolStrip1. A change to either one clears the
 * table and reloads it, and the two predicates read the current state of these controls.
 */
using System;
using System.Windows.Forms;
using EVNELOR.Data.Result;

/// <summary>
/// サポート要件の表の絞り込み：1 つ目は結果（問題のある要素だけ）、2 つ目は要素の文字列
/// </summary>
public sealed partial class SupportCheckPanel
{
    private ToolStripButton onlyProblemsButton;
    private ToolStripTextBox elementFilterBox;

    /// <summary>「問題のみ」が押されていれば、実施形態に記載のある要素（None）を除く</summary>
    private bool ProblemFilter(SupportCheckElement element)
    {
        // When the button is off, every element passes; when it is on, only elements whose Result
        // is not None pass.
        return !onlyProblemsButton.Checked || element.Result != SupportCheckElement.CheckResult.None;
    }

    /// <summary>絞り込み文字列を含む要素だけ</summary>
    private bool TextFilter(SupportCheckElement element)
    {
        // string.Contains is ordinal and case-sensitive, and an empty box passes every element.
        return elementFilterBox.Text.Length == 0 || element.Element.Contains(elementFilterBox.Text);
    }

    /// <summary>
    /// Must run before either filter is called, because both read these fields.
    /// </summary>
    private void AddFilterItems()
    {
        onlyProblemsButton = new ToolStripButton("問題のみ") { CheckOnClick = true, Name = "onlyProblemsButton" };
        elementFilterBox = new ToolStripTextBox { Name = "elementFilterBox" };
        onlyProblemsButton.CheckedChanged += (s, e) => { ClearAll(); Reload(); };
        // TextChanged fires on every keystroke, so every keystroke reloads the table.
        elementFilterBox.TextChanged += (s, e) => { ClearAll(); Reload(); };
        toolStrip1.Items.Add(new ToolStripSeparator());
        toolStrip1.Items.Add(onlyProblemsButton);
        toolStrip1.Items.Add(elementFilterBox);
    }
}
