// Small working replacement of Sgry.Azuki (the editor control, its highlighter and CharClass), which NuGet does not serve.
// Only the members the tree calls. The control is a Windows Forms RichTextBox: the highlighter assigns a CharClass to every
// character of the Document and the control paints each class with the colours of its ColorScheme.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Sgry.Azuki
{
    public enum CharClass
    {
        Normal, Number, String, Comment, DocComment, Keyword, Keyword2, Keyword3, Macro, Character, Type,
        Regex, Annotation, Selecter, Property, Value, ElementName, Entity, Attribute, AttributeValue,
        EmbededScript, Delimiter, CDataSection, LatexBracket, LatexCommand, LatexCurlyBracket, LatexEquation,
        Heading1, Heading2, Heading3, Heading4, Heading5, Heading6, IndexLine, DeletedLine, AddedLine, ChangeCommandLine,
        Escaped, Label, Variable, Function, Hyperlink, Insertion
    }

    public enum ViewType { Proportional, WrappedProportional }

    [Flags]
    public enum DrawingOption
    {
        DrawsSpace = 0x0001, DrawsFullWidthSpace = 0x0002, DrawsTab = 0x0004, DrawsEol = 0x0008,
        HighlightCurrentLine = 0x0010, ShowsLineNumber = 0x0020, ShowsHRuler = 0x0040, ShowsDirtBar = 0x0080,
        HighlightsMatchedBracket = 0x0100, UnselectableLineNumber = 0x0200
    }

    public class FontInfo
    {
        public string Name { get; set; }
        public int Size { get; set; }
        public FontStyle Style { get; set; }
    }

    public interface IWordProc
    {
        bool EnableCharacterHanging { get; set; }
        bool EnableEolHanging { get; set; }
        bool EnableLineEndRestriction { get; set; }
        bool EnableLineHeadRestriction { get; set; }
        bool EnableWordWrap { get; set; }
    }

    public class DefaultWordProc : IWordProc
    {
        public bool EnableCharacterHanging { get; set; }
        public bool EnableEolHanging { get; set; }
        public bool EnableLineEndRestriction { get; set; }
        public bool EnableLineHeadRestriction { get; set; }
        public bool EnableWordWrap { get; set; }
    }

    /// <summary>Text plus one CharClass per character.</summary>
    public class Document
    {
        private string text = string.Empty;
        private CharClass[] classes = new CharClass[0];

        /// <summary>
        /// Only stored here, and nothing in this file reads it, so its wrap and line-break flags
        /// change nothing, whereas Azuki consults its WordProc when it breaks lines.
        /// </summary>
        public IWordProc WordProc { get; set; } = new DefaultWordProc();

        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                classes = new CharClass[text.Length];
            }
        }

        public int Length { get { return text.Length; } }

        public char GetCharAt(int index) { return text[index]; }

        public CharClass GetCharClass(int index) { return classes[index]; }

        public void SetCharClass(int index, CharClass klass) { classes[index] = klass; }
    }

    public class ColorScheme
    {
        private readonly Dictionary<CharClass, KeyValuePair<Color, Color>> colors = new Dictionary<CharClass, KeyValuePair<Color, Color>>();

        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.White;

        public void SetColor(CharClass klass, Color fore, Color back)
        {
            colors[klass] = new KeyValuePair<Color, Color>(fore, back);
        }

        public void GetColor(CharClass klass, out Color fore, out Color back)
        {
            KeyValuePair<Color, Color> pair;
            if (colors.TryGetValue(klass, out pair)) { fore = pair.Key; back = pair.Value; }
            else { fore = ForeColor; back = BackColor; }
        }
    }
}

namespace Sgry.Azuki.Highlighter
{
    public interface IHighlighter
    {
        void Highlight(Document doc);
    }

    /// <summary>Regex keywords and line highlights (from the opening pattern to the end of its line).</summary>
    public class KeywordHighlighter : IHighlighter
    {
        private readonly List<KeyValuePair<Regex, CharClass>> regexes = new List<KeyValuePair<Regex, CharClass>>();
        private readonly List<KeyValuePair<Regex, CharClass>> lines = new List<KeyValuePair<Regex, CharClass>>();

        public void AddRegex(string regex, CharClass klass)
        {
            regexes.Add(new KeyValuePair<Regex, CharClass>(new Regex(regex), klass));
        }

        public void AddLineHighlight(string openingPattern, CharClass klass)
        {
            lines.Add(new KeyValuePair<Regex, CharClass>(new Regex(openingPattern), klass));
        }

        public void Highlight(Document doc)
        {
            string text = doc.Text;
            for (int i = 0; i < text.Length; i++) doc.SetCharClass(i, CharClass.Normal);
            foreach (var r in regexes)
                foreach (Match m in r.Key.Matches(text))
                    for (int i = m.Index; i < m.Index + m.Length; i++) doc.SetCharClass(i, r.Value);
            foreach (var r in lines)
                foreach (Match m in r.Key.Matches(text))
                {
                    int end = text.IndexOf('\n', m.Index);
                    if (end < 0) end = text.Length;
                    for (int i = m.Index; i < end; i++) doc.SetCharClass(i, r.Value);
                }
        }
    }
}

namespace Sgry.Azuki.WinForms
{
    using Sgry.Azuki.Highlighter;
    using System.Windows.Forms;

    public class AzukiControl : RichTextBox
    {
        private ColorScheme colorScheme = new ColorScheme();
        private IHighlighter highlighter;
        private FontInfo fontInfo;

        public AzukiControl()
        {
            Document = new Document();
            HideSelection = false;
        }

        public Document Document { get; private set; }

        public ColorScheme ColorScheme
        {
            get { return colorScheme; }
            set { colorScheme = value; Refresh(); }
        }

        public IHighlighter Highlighter
        {
            get { return highlighter; }
            set { highlighter = value; Refresh(); }
        }

        public FontInfo FontInfo
        {
            get { return fontInfo; }
            set { fontInfo = value; if (value != null) Font = new Font(value.Name, value.Size, value.Style); }
        }

        public bool IsReadOnly { get { return ReadOnly; } set { ReadOnly = value; } }
        public bool ShowsHScrollBar
        {
            get { return (ScrollBars & RichTextBoxScrollBars.Horizontal) != 0; }
            set { ScrollBars = value ? (ScrollBars | RichTextBoxScrollBars.Horizontal) : (ScrollBars & ~RichTextBoxScrollBars.Horizontal); }
        }
        public bool ShowsVScrollBar
        {
            get { return (ScrollBars & RichTextBoxScrollBars.Vertical) != 0; }
            set { ScrollBars = value ? (ScrollBars | RichTextBoxScrollBars.Vertical) : (ScrollBars & ~RichTextBoxScrollBars.Vertical); }
        }
        /// <summary>
        /// These properties only store a value and nothing here reads them, unlike Azuki, where
        /// they show the ruler, line numbers and dirt bar and move the view.
        /// </summary>
        public bool ShowsHRuler { get; set; }
        public bool ShowsLineNumber { get; set; }
        public bool ShowsDirtBar { get; set; }
        public bool ScrollsBeyondLastLine { get; set; }
        public int LinePadding { get; set; }
        public int ViewWidth { get; set; }
        public int FirstVisibleLine { get; set; }
        public Point ScrollPos { get; set; }
        public ViewType ViewType
        {
            get { return WordWrap ? ViewType.WrappedProportional : ViewType.Proportional; }
            set { WordWrap = value == ViewType.WrappedProportional; }
        }
        /// <summary>
        /// Stored only; RichTextBox draws spaces, tabs, line ends and the current line as usual,
        /// unlike Azuki, which draws them as these flags ask.
        /// </summary>
        public DrawingOption DrawingOption { get; set; }

        public void ClearHistory()
        {
            ClearUndo();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Document.Text = base.Text;
            if (highlighter != null) highlighter.Highlight(Document);
            PaintClasses();
            base.OnTextChanged(e);
        }

        /// <summary>Paints every character with the colours of its CharClass.</summary>
        public override void Refresh()
        {
            if (highlighter != null && Document.Text == base.Text) highlighter.Highlight(Document);
            PaintClasses();
            base.Refresh();
        }

        /// <summary>Paints the document's classes without running the highlighter.</summary>
        public void Repaint()
        {
            PaintClasses();
            base.Refresh();
        }

        private bool IsLineBreak(int index)
        {
            char c = Document.GetCharAt(index);
            return c == '\n' || c == '\r';
        }

        private void PaintClasses()
        {
            if (colorScheme == null) return;
            base.BackColor = colorScheme.BackColor;
            int selStart = SelectionStart, selLength = SelectionLength;
            int length = Math.Min(Document.Length, TextLength);
            int start = 0;
            while (start < length)
            {
                // Runs of one class within one line: RichTextBox under Mono fails to align its caret
                // when a coloured selection crosses a line break.
                if (IsLineBreak(start)) { start++; continue; }
                CharClass klass = Document.GetCharClass(start);
                int end = start + 1;
                while (end < length && !IsLineBreak(end) && Document.GetCharClass(end) == klass) end++;
                Color fore, back;
                colorScheme.GetColor(klass, out fore, out back);
                Select(start, end - start);
                SelectionColor = fore;
                SelectionBackColor = back;
                start = end;
            }
            if (length > 0) Select(selStart, selLength);
        }
    }
}
