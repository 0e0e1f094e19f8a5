/*
 * Read-only Azuki view that colours text by assigning a CharClass to each character, then scrolls
 * to the earliest marked position. SetHighlight marks search matches and SetActiveParagraphIndex
 * marks whole paragraphs; both finish in ShowMarks. Marks accumulate across calls until the text
 * is replaced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using Sgry.Azuki;
using Sgry.Azuki.WinForms;
using EVNELOR.Action;
using EVNELOR.Data;

/// <summary>
/// メイン画面の本文表示（descriptionBox）。検索語を Keyword / Keyword2、段落を Keyword3 として強調する
/// （印刷の PrintableRichTextBox.HighlightCharClasses が同じ CharClass を読む）。
/// </summary>
public class EditorView : AzukiControl
{
    public EditorView()
    {
        IsReadOnly = true;
        ShowsVScrollBar = true;
        var scheme = new ColorScheme();
        // Each kind of mark has its own class so all three can coexist: yellow for terms, aqua for
        // keys and yellow-green for paragraphs.
        scheme.SetColor(CharClass.Keyword, Color.Black, Color.Yellow);
        scheme.SetColor(CharClass.Keyword2, Color.Black, Color.Aqua);
        scheme.SetColor(CharClass.Keyword3, Color.Black, Color.GreenYellow);
        ColorScheme = scheme;
    }

    /// <summary>表示中の文字列</summary>
    public string GetDocumentText()
    {
        return Document.Text;
    }

    /// <summary>表示中の文書</summary>
    public Document GetDocument()
    {
        return Document;
    }

    /// <summary>表示文字列を差し替える（強調は消える）</summary>
    public void SetTeXLine(string text)
    {
        Text = text ?? string.Empty;
    }

    /// <summary>語を強調する</summary>
    public void SetHighlight(string[] words, SearchWord.SearchType type, RegexOptions options)
    {
        // In this single-list form every word is treated as a term (Keyword) and none as a key.
        SetHighlight(new string[0], words, type, options);
    }

    /// <summary>見出し語（Keyword2）と語（Keyword）を強調する</summary>
    public void SetHighlight(string[] keys, string[] terms, SearchWord.SearchType type, RegexOptions options)
    {
        int first = -1;
        // Keys are processed before terms, so where a key and a term overlap, the term's Keyword
        // class, written later, wins.
        foreach (var pair in (keys ?? new string[0]).Select(k => new { w = k, c = CharClass.Keyword2 })
                     .Concat((terms ?? new string[0]).Select(t => new { w = t, c = CharClass.Keyword })))
        {
            // Empty words are skipped because an empty pattern would match at every position.
            if (string.IsNullOrEmpty(pair.w)) continue;
            // Only Regex and CheckFuncSupport searches use the word as a pattern; every other type
            // escapes it, so '.' or '(' match literally.
            string pattern = type == SearchWord.SearchType.Regex || type == SearchWord.SearchType.CheckFuncSupport ? pair.w : Regex.Escape(pair.w);
            foreach (Match m in Regex.Matches(Document.Text, pattern, options))
            {
                for (int i = m.Index; i < m.Index + m.Length; i++) Document.SetCharClass(i, pair.c);
                // first keeps the smallest match index across all words, not the first match
                // found, and stays -1 when nothing matched.
                if (first < 0 || m.Index < first) first = m.Index;
            }
        }
        ShowMarks(first);
    }

    /// <summary>段落番号の段落を強調する</summary>
    public void SetActiveParagraphIndex(Description description, List<int> paragraphNumbers)
    {
        if (description == null || paragraphNumbers == null) return;
        int first = -1;
        // Paragraphs with empty text are left out, because IndexOf with an empty string returns 0
        // and would move the scroll target to the start.
        foreach (var p in description.Paragraphs.Where(p => paragraphNumbers.Contains(p.Number) && p.Text.Length > 0))
        {
            // Only the first occurrence of the paragraph text is marked; text not found in the
            // view is skipped.
            int at = Document.Text.IndexOf(p.Text, StringComparison.Ordinal);
            if (at < 0) continue;
            for (int i = at; i < at + p.Text.Length; i++) Document.SetCharClass(i, CharClass.Keyword3);
            if (first < 0 || at < first) first = at;
        }
        ShowMarks(first);
    }

    private void ShowMarks(int first)
    {
        // Repaint always runs so the new colours show; the caret moves only when something was
        // marked.
        Repaint();
        if (first < 0) return;
        Select(first, 0);
        ScrollToCaret();
    }
}
