/*
 * Keeps lines in a list that derived classes fill and offers the count and reads by index. GetLine
 * throws outside 0 to count-1, and GetLines hands out the list itself, not a copy.
 */
using System.Collections.Generic;

/// <summary>
/// 行の集まり（TextLineSource / TextBlockSource の基底）。別のソースを前に連ねられる
/// </summary>
public abstract class TextSourceBase
{
    protected readonly List<string> lines = new List<string>();
    private TextSourceBase source;

    public bool HasSource() { return source != null; }
    public TextSourceBase GetSource() { return source; }
    public int GetCount() { return lines.Count; }
    public string GetLine(int index) { return lines[index]; }
    protected IEnumerable<string> GetLines() { return lines; }
    /// <summary>読み終えたときの処理（既定では何もしない）</summary>
    protected virtual void CompleteEnumeration() { }
}
