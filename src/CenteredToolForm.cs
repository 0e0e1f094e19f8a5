/*
 * Centers the form over the rectangle given by the configured GUI start point and start size.
 */
using System.Windows.Forms;
using System.Drawing;

public sealed partial class CenteredToolForm : Form
{
  #region Constructor

  public CenteredToolForm()
    : base()
  {
    InitializeComponent();

    var guiConfig = SharedState.Config.GUIConfig;
    int sx = guiConfig.startPoint[0];
    int bx = guiConfig.startSize[0];
    int sy = guiConfig.startPoint[1];
    int by = guiConfig.startSize[1];

    this.StartPosition = FormStartPosition.Manual;

    // Start x 100, width 400, form width 200 gives 100+200-100 = 200.
    int x = sx + bx / 2 - this.Size.Width / 2;
    int y = sy + by / 2 - this.Size.Height / 2;

    this.Location = new Point(x, y);
  }

  #endregion
}
