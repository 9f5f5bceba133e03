using System;
using System.IO;
using System.Linq;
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
      lbVersion.Text = String.Format("V.{0}", System.Windows.Forms.Application.ProductVersion);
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
      AddressList addressList = new AddressList();
      addressList.Dock = DockStyle.Fill;
      panelContent.Controls.Add(addressList);
    }

    /// <summary>
    /// Imports the files of the profile's import folder: DocumentProcess reads them, then each
    /// document is archived with the profile's import action and the failed paths are named.
    /// </summary>
    private void pbNewDocument_Click(object sender, EventArgs e)
    {
      SearchOption option = LittleHelper.CurrentProfile.IncludeSubfolder == 1 ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
      // GetFullPath gives the folder in the platform's own form, so the OCR's native library can
      // open the listed files too.
      string folder = Path.GetFullPath(LittleHelper.CurrentProfile.ImportPath);
      DocumentProcess process = new DocumentProcess(Directory.GetFiles(folder, "*", option).ToList());
      process.ShowDialog(this);

      foreach (cDocument doc in process.Data)
      {
        try
        {
          doc.Save();
        }
        catch (Exception)
        {
          process.ErrorList.Add(doc.LocalPath);
        }
      }

      if (process.ErrorList.Count > 0)
        MetroMessageBox.Show(this, "Folgende Dateien konnten nicht importiert werden:" + Environment.NewLine + String.Join(Environment.NewLine, process.ErrorList),
          "Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }
  }
}
