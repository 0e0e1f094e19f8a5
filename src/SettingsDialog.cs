/*
 * All pages are built with the dialog, but each one joins the panel only when it is first
 * selected. The Load handler selects index 0, so the first page shows at once. Items are added to
 * the list in the order of the pages array, so a list index is also an array index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 設定ダイアログ。EditorFormBase のページを GetConfigKey() の名前で一覧し、
/// OK で表示済みのページ (SaveSettingsIfLoaded) と設定ファイル (Config.Save) を保存します。
/// </summary>
public sealed class SettingsDialog : Form
{
    private readonly EditorFormBase[] pages =
    {
        new GeneralOptionsPage(),
        new AutoUpdateSettingsForm(),
        new SettingsForm(),
        new ExternalToolsSettingsPanel(),
        new GeneralOptionsPanel(),
        new MixFileSettingsControl(),
        new MemoSettingsForm(),
        new TitleListOptionsPanel(),
        new TypoSettingsControl(),
    };

    private readonly ListBox pageList = new ListBox();

    private readonly Panel pagePanel = new Panel();

    public SettingsDialog()
    {
        var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
        var cancelButton = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel };
        // Click runs before the dialog closes on its DialogResult, and Enter presses OK through
        // AcceptButton, so both paths save; Cancel and Escape save nothing.
        okButton.Click += (sender, e) => this.SaveAll();

        var buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
        buttonPanel.Controls.Add(cancelButton);
        // With right-to-left flow the first control added sits rightmost, so Cancel is at the
        // right edge and OK is to its left.
        buttonPanel.Controls.Add(okButton);

        foreach (var page in this.pages)
        {
            this.pageList.Items.Add(page.GetConfigKey());
        }
        this.pageList.Dock = DockStyle.Left;
        this.pageList.Width = 170;
        this.pageList.SelectedIndexChanged += (sender, e) => this.ShowPage(this.pages[this.pageList.SelectedIndex]);
        this.pagePanel.Dock = DockStyle.Fill;
        this.pagePanel.AutoScroll = true;

        this.Text = "設定";
        this.ClientSize = new Size(630, 450);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.AcceptButton = okButton;
        this.CancelButton = cancelButton;
        // The Fill panel is added first because docking starts from the last control added: the
        // button bar takes the bottom, the list takes the left, and the panel gets what remains.
        this.Controls.Add(this.pagePanel);
        this.Controls.Add(this.pageList);
        this.Controls.Add(buttonPanel);
        this.Load += (sender, e) => this.pageList.SelectedIndex = 0;
    }

    /// <summary>
    /// ページは初めて選ばれたときに載せる (そこで Load が走り、保存対象になる)。
    /// </summary>
    private void ShowPage(EditorFormBase page)
    {
        if (!this.pagePanel.Controls.Contains(page))
        {
            page.Dock = DockStyle.Fill;
            this.pagePanel.Controls.Add(page);
        }
        foreach (Control c in this.pagePanel.Controls)
        {
            // Pages that have been shown are only hidden, not removed, so their edits stay until
            // OK.
            c.Visible = c == page;
        }
    }

    private void SaveAll()
    {
        foreach (var page in this.pages)
        {
            page.SaveSettingsIfLoaded();
        }
        SharedState.Config.Save();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            foreach (var page in this.pages)
            {
                // Pages that were never selected are not in the control tree, so base.Dispose
                // would not reach them.
                page.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}
