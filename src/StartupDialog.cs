/*
 * A fixed-size dialog, centred on the screen, that shows the given title and message with one OK
 * button; the button and Enter both close it with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 初回起動のあいさつ
/// </summary>
public sealed class StartupDialog : Form
{
    public StartupDialog(string title, string message)
    {
        Text = title;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterScreen;
        MaximizeBox = false;
        MinimizeBox = false;
        ClientSize = new Size(400, 160);
        var label = new Label { Text = message, Dock = DockStyle.Fill, Padding = new Padding(12) };
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        Controls.Add(label);
        // Added after the Fill label, so it is docked first and keeps the bottom strip.
        Controls.Add(ok);
        AcceptButton = ok;
    }
}
