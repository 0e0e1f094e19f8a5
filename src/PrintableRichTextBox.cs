/*
 * Extends the WinForms rich text box so its text can be drawn onto a printed page and coloured by
 * character class. PrintPageContent converts the page's margin and page bounds to twips, copies
 * them with a character range and the page's device context into unmanaged memory, and sends that
 * to the control's window, returning the integer result. LoadText fills the box from an editor
 * view's document, and HighlightCharClasses then colours characters by the same indices, so
 * LoadText must run first.
 */
using System;
using System.Runtime.InteropServices;

using System.Drawing;

using System.Drawing.Printing;

public sealed class PrintableRichTextBox : System.Windows.Forms.RichTextBox
{
    [DllImport("USER32.dll", EntryPoint = "SendMessage")]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Field order follows the native layout: two device-context handles, margin rectangle, page
    /// rectangle, then character range; StructureToPtr copies it in this order.
    /// </summary>
    private struct RichEditPrintInfo
    {
        public IntPtr ScreenDc;

        public IntPtr TargetDc;

        public TwipsRect MarginRect;

        public TwipsRect PageRect;

        public CharRangeInfo Range;
    }

    private struct TwipsRect
    {
        public int Left;

        public int Top;

        public int Right;

        public int Bottom;
    }

    private struct CharRangeInfo
    {
        public int Min;

        public int Max;
    }

    public PrintableRichTextBox()
    {
    }

    public int PrintPageContent(int charFrom, int charTo, PrintPageEventArgs e)
    {
        Rectangle bounds = e.MarginBounds;
        // Print bounds are in hundredths of an inch and a twip is 1/1440 inch, so a top margin of
        // 100 becomes 1440 twips; the cast drops fractions.
        int marginTop = (int)((double)bounds.Top * 14.4);
        bounds = e.MarginBounds;
        int marginBottom = (int)((double)bounds.Bottom * 14.4);
        bounds = e.MarginBounds;
        int marginLeft = (int)((double)bounds.Left * 14.4);
        bounds = e.MarginBounds;
        int marginRight = (int)((double)bounds.Right * 14.4);
        bounds = e.PageBounds;
        int pageTop = (int)((double)bounds.Top * 14.4);
        bounds = e.PageBounds;
        int pageBottom = (int)((double)bounds.Bottom * 14.4);
        bounds = e.PageBounds;
        int pageLeft = (int)((double)bounds.Left * 14.4);
        bounds = e.PageBounds;
        int pageRight = (int)((double)bounds.Right * 14.4);
        // The same printer context fills both handle fields, and it must be released before the
        // Graphics object is used again.
        IntPtr hdc = e.Graphics.GetHdc();
        RichEditPrintInfo printInfo = default(RichEditPrintInfo);
        printInfo.Range.Max = charTo;
        printInfo.Range.Min = charFrom;
        printInfo.ScreenDc = hdc;
        printInfo.TargetDc = hdc;
        printInfo.MarginRect.Top = marginTop;
        printInfo.MarginRect.Bottom = marginBottom;
        printInfo.MarginRect.Left = marginLeft;
        printInfo.MarginRect.Right = marginRight;
        printInfo.PageRect.Top = pageTop;
        printInfo.PageRect.Bottom = pageBottom;
        printInfo.PageRect.Left = pageLeft;
        printInfo.PageRect.Right = pageRight;
        IntPtr result = IntPtr.Zero;
        IntPtr wParam = IntPtr.Zero;
        wParam = new IntPtr(1);
        IntPtr lParam = IntPtr.Zero;
        // The block is newly allocated, so fDeleteOld is false; it is freed once SendMessage
        // returns.
        lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf<RichEditPrintInfo>(printInfo));
        Marshal.StructureToPtr<RichEditPrintInfo>(printInfo, lParam, false);
        result = SendMessage(this.Handle, 1081, wParam, lParam);
        Marshal.FreeCoTaskMem(lParam);
        e.Graphics.ReleaseHdc(hdc);
        return result.ToInt32();
    }

    public void LoadText(EditorView view)
    {
        // Carriage returns become spaces one for one instead of being removed, so each box index
        // matches the document index HighlightCharClasses reads.
        this.Text = view.GetDocumentText().Replace('\r', ' ');
    }

    //更改RichTextBox中文本段落（开始索引+长度）对应文字的颜色形态。
    internal void HighlightCharClasses(EditorView view)
    {
        int length = view.GetDocument().Text.Length;
        // Each keyword character is selected alone and given a background colour; other classes
        // and carriage returns keep their colour.
        for (int i = 0; i < length; i++)
        {
            Sgry.Azuki.CharClass charClass = view.GetDocument().GetCharClass(i);

            if (view.GetDocument().GetCharAt(i) != '\r')
            {
                if (charClass == Sgry.Azuki.CharClass.Keyword)
                {
                    //10进制的RTB文本索引地址、第几個字開始
                    base.SelectionStart = i;
                    //選中、從第幾個字開始每幾個字符。
                    base.SelectionLength = 1;
                    this.SelectionBackColor = Color.Yellow;
                }
                else if (charClass == Sgry.Azuki.CharClass.Keyword2)
                {
                    base.SelectionStart = i;
                    base.SelectionLength = 1;
                    this.SelectionBackColor = Color.Aqua;
                }
                else if (charClass == Sgry.Azuki.CharClass.Keyword3)
                {
                    base.SelectionStart = i;
                    base.SelectionLength = 1;
                    this.SelectionBackColor = Color.GreenYellow;
                }
            }
        }
    }
}
