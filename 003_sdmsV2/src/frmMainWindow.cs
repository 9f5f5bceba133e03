using System;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;

namespace sdmsV2
{
  public partial class frmMainWindow : MetroForm
  {
    /// <summary>
    /// Read by the V1 ProfilManager when this window closes: true shows the manager again.
    /// </summary>
    public bool showProfilManager = false;

    public frmMainWindow()
    {
      InitializeComponent();

      // Overwrites the designer's fixed version text so the label always shows the running
      // assembly's product version.
      lbVersion.Text = String.Format("V.{0}", System.Windows.Forms.Application.ProductVersion.ToString());
    }

    /// <summary>
    /// The window is only shown when the profile's database can be reached.
    /// </summary>
    public bool StartUp()
    {
      return DataProvider.CheckDBConnection();
    }

    private void frmMainWindow_Load(object sender, EventArgs e)
    {
      // Only the address list is loaded at startup, filling the content panel beside the
      // navigation tiles.
      AddressList _ctrl = new AddressList();
      _ctrl.Dock = DockStyle.Fill;
      panelTmp.Controls.Add(_ctrl);
    }
  }
}
