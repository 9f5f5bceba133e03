using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace sdmsV2
{
    /// <summary>
    /// Brings the database of the active profile to the schema release this program needs. The
    /// callers check NeedUpdate, show the form and call StartUpdate; the form closes itself when
    /// the update is done or has failed, so the callers go on in FormClosed.
    /// </summary>
    public class frmUpdateScreen : MetroForm
    {
        /// <summary>
        /// Schema release of this program: '2.1.0' in tblDBVersion, read by GetDBVersion as 210.
        /// </summary>
        public const int CurrentDBVersion = 210;

        public frmUpdateScreen()
        {
            InitializeComponent();
        }

        public bool NeedUpdate()
        {
            return DataProvider.GetDBVersion() < CurrentDBVersion;
        }

        /// <summary>
        /// Runs the update script of the active database off the UI thread and closes the form
        /// afterwards, also after an error.
        /// </summary>
        public async void StartUpdate()
        {
            try
            {
                string updateScript = UpdateScriptGet();
                await Task.Run(() => { DataProvider.RunUpdateScript(updateScript); });
            }
            catch (Exception ex)
            {
                Log.Error(this, "frmUpdateScreen.StartUpdate", ex);
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// The embedded update script for MySQL or for the local database.
        /// </summary>
        private string UpdateScriptGet()
        {
            string resourceName = Properties.Settings.Default.UseMySQL == 1 ? "sdmsV2.dbScripte.update210.MySql" : "sdmsV2.dbScripte.update210.SqlCe";

            using (Stream dbScript = GetType().Assembly.GetManifestResourceStream(resourceName))
            {
                if (dbScript == null)
                    throw new FileNotFoundException(string.Format("Das Aktualisierungsskript '{0}' wurde nicht gefunden.", resourceName));

                using (StreamReader dbScriptReader = new StreamReader(dbScript))
                {
                    return dbScriptReader.ReadToEnd();
                }
            }
        }

        #region Designer

        private IContainer components = null;
        private MetroLabel lbInfo;
        private MetroProgressSpinner spinnerUpdate;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbInfo = new MetroLabel();
            this.spinnerUpdate = new MetroProgressSpinner();
            this.SuspendLayout();
            // 
            // lbInfo
            // 
            this.lbInfo.Location = new Point(23, 70);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new Size(354, 40);
            this.lbInfo.TabIndex = 0;
            this.lbInfo.Text = "Die Datenbank wird auf die aktuelle Version gebracht. Bitte warten Sie einen Moment.";
            this.lbInfo.WrapToLine = true;
            // 
            // spinnerUpdate
            // 
            this.spinnerUpdate.Location = new Point(23, 120);
            this.spinnerUpdate.Maximum = 100;
            this.spinnerUpdate.Name = "spinnerUpdate";
            this.spinnerUpdate.Size = new Size(354, 20);
            this.spinnerUpdate.TabIndex = 1;
            this.spinnerUpdate.UseSelectable = true;
            // 
            // frmUpdateScreen
            // 
            this.ClientSize = new Size(400, 165);
            this.ControlBox = false;
            this.Controls.Add(this.spinnerUpdate);
            this.Controls.Add(this.lbInfo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdateScreen";
            this.Resizable = false;
            this.ShadowType = MetroFormShadowType.AeroShadow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "smallDMS - Datenbank-Aktualisierung";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
