/*
 * Edits general settings: the constructor copies language, notify-day count, auto-deactivation and
 * IPC version from the shared config into the controls, and SaveSettings writes them back. Font
 * choices skip that round trip: each font button opens a dialog and writes the picked font
 * straight into the shared config, then SetupFontInfo refreshes the two read-only text boxes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using GALNOTO.Config.SubConfig.Plugins;

public sealed partial class GeneralOptionsPage : EditorFormBase
{

  public GeneralOptionsPage()
  {
    InitializeComponent();
    // Must run before the selection below, since SelectedItem can only match an item already in
    // the DataSource.
    SetupLangCBox();

    //Load initial settings
    langCBox.SelectedItem = new CultureInfo(SharedState.Config.GeneralConfig.CultureInfo);

    attCountNum.Value = SharedState.Config.LicenseConfig.NotifyDays;

    autoDeactiveChk.Checked = SharedState.Config.LicenseConfig.EnableAutoDeactivation;

    // Any other IpcVer value leaves both radio buttons unchecked, and SaveSettings then keeps the
    // stored value.
    switch (SharedState.Config.PluginsConfig.IpcVer)
    {
      case (IpcVersion.V2):
        ipcVerV2RBtn.Checked = true;
        break;
      case (IpcVersion.V1):
        ipcVerV1RBtn.Checked = true;
        break;
    }

    SetupFontInfo();
  }
  
  public override string GetConfigKey()
  {
    return ResourceStrings2.GetText01();
  }

  private void SetupFontInfo()
  {
    GALNOTO.Config.SubConfig.General generalConfig = SharedState.Config.GeneralConfig;

    generalConfig.ComplementFontInfoIfNull(Control.DefaultFont.Name, Control.DefaultFont.Size);

    fontAzukiTxt.Text = string.Format("{0}, {1}", generalConfig.FontAzuki, generalConfig.FontAzukiSize);
    fontListTxt.Text = string.Format("{0}, {1}", generalConfig.FontList, generalConfig.FontListSize);
  }

  private void SetupLangCBox()
  {
    //DataSource
    langCBox.DataSource = new CultureInfo[]
    {
      new CultureInfo("ja-JP"), new CultureInfo("en-US")
    };

    langCBox.DisplayMember = "NativeName";
  }

  protected override void SaveSettings()
  {
    // The cast holds because the DataSource contains only CultureInfo items; Name yields strings
    // such as en-US.
    SharedState.Config.GeneralConfig.CultureInfo = ((CultureInfo)langCBox.SelectedItem).Name;
    // The cast truncates any fractional value from the numeric box.
    SharedState.Config.LicenseConfig.NotifyDays = (int)attCountNum.Value;
    SharedState.Config.LicenseConfig.EnableAutoDeactivation = autoDeactiveChk.Checked;

    if (ipcVerV2RBtn.Checked)
    {
      SharedState.Config.PluginsConfig.IpcVer = IpcVersion.V2;
    }
    else if (ipcVerV1RBtn.Checked)
    {
      SharedState.Config.PluginsConfig.IpcVer = IpcVersion.V1;
    }
  }

  #region Form Events

  private void fontAzukiBtn_Click(object sender, EventArgs e)
  {
    Font font = CreateFontDialog();

    // Null means the dialog was cancelled, so nothing is changed.
    if (font != null)
    {
      SharedState.Config.GeneralConfig.FontAzuki = font.Name;
      SharedState.Config.GeneralConfig.FontAzukiSize = font.Size;

      SetupFontInfo();
    }
  }

  private void fontListBtn_Click(object sender, EventArgs e)
  {
    Font font = CreateFontDialog();

    if (font != null)
    {
      SharedState.Config.GeneralConfig.FontList = font.Name;
      SharedState.Config.GeneralConfig.FontListSize = font.Size;

      SetupFontInfo();
    }
  }

  #endregion

  #region Private Methods

  private Font CreateFontDialog()
  {
    FontDialog dlg = new FontDialog();

    dlg.MinSize = 8;
    dlg.MaxSize = 30;

    dlg.FontMustExist = true;
    dlg.ShowColor = false;
    dlg.ShowEffects = false;
    dlg.AllowVectorFonts = false;
    dlg.ShowApply = false;
    dlg.AllowScriptChange = false;

    // Cancel yields null; otherwise the chosen font, with its size limited to 8–30 points by the
    // dialog.
    return dlg.ShowDialog() == DialogResult.Cancel ? null : dlg.Font;
  }

  #endregion
}
