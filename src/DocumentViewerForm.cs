/*
 * Tool window, kept on top and centered on its parent, whose browser control fills it and renders
 * the HTML string given to ShowHtml.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed class DocumentViewerForm : Form
{
    private IContainer components = null;
    private WebBrowser webBrowser1;

    public DocumentViewerForm(string title)
    {
        InitializeComponent();
        // Set after InitializeComponent so it replaces the title the designer code assigns.
        Text = title;
    }

    public void ShowHtml(string cont)
    {
        webBrowser1.DocumentText = cont;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        { components.Dispose(); }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        webBrowser1 = new WebBrowser();
        SuspendLayout();

        webBrowser1.Dock = DockStyle.Fill;
        webBrowser1.Location = new System.Drawing.Point(0, 0);
        webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
        webBrowser1.Name = "webBrowser1";
        webBrowser1.Size = new System.Drawing.Size(720, 718);
        webBrowser1.TabIndex = 0;

        AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(720, 718);
        Controls.Add(webBrowser1);
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        Name = "WebMessageBox";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "WebMessageBox";
        TopMost = true;

        ResumeLayout(false);
    }
}
