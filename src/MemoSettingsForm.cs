/*
 * Settings page for the memo file path. Load copies the configured path into the text box,
 * SaveSettings writes the box back to the configuration, and the browse button only fills the box.
 */
using EVNELOR.Action;
using GALNOTO.Config;
using System;
using System.Windows.Forms;

public sealed partial class MemoSettingsForm : EditorFormBase
{
    public override string GetConfigKey ()
    {
        return ResourceStrings2.GetText10 ();
    }

    protected override void SaveSettings ()
    {
        SharedState.Config.PluginsConfig.MemoFilePath = txtMemoPath.Text;
    }

    private void btnOpen_Click ( object sender, EventArgs e )
    {
        // Opens whatever path is in the box, even if it has not been saved yet.
        FileOpener.Open ( txtMemoPath.Text, this, ElementEditorDialog.MemoMode.None, string.Empty );
    }

    private void btnOpenFileDialog_Click ( object sender, EventArgs e )
    {
        OpenFileDialog dialog = new OpenFileDialog ();
        if ( dialog.ShowDialog () == DialogResult.OK )
        {
            txtMemoPath.Text = dialog.FileName;
        }
    }

    private void MemoForm_Load ( object sender, EventArgs e )
    {
        string path = SharedState.Config.PluginsConfig.MemoFilePath;
        txtMemoPath.Text = path;
    }
}
