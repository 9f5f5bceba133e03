/*
 * Shows the user's settings profiles, fetched from the server, in a read-only grid and lets the
 * user create, edit, delete, toggle the default flag of, or pick one. Every action reads the
 * settings object stored on the first selected row. It then opens a settings dialog or runs a
 * server call on a worker thread, and rebuilds the whole list through InitUserSettings. The
 * constructor starts the first load without waiting, so the grid and the cached list can still be
 * empty when the user first clicks. Picking a profile passes it to LittleHelper.UserDataInit and
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Drawing;
using MetroFramework.Forms;
using MetroFramework.Interfaces;
using MetroFramework.Native;

namespace sdmsV2
{
    public class frmProfileManagerV2 : MetroForm
    {
        #region Designer (hand modified)

        private MetroGrid gridData;
        private MetroLabel lbEdit;
        private MetroLabel lbDelete;
        private MetroButton pbNewProfile;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colMySqlServer;
        private DataGridViewTextBoxColumn colDMS;
        private DataGridViewTextBoxColumn colImport;
        private DataGridViewTextBoxColumn colAutoLogin;
        private MetroButton pbSelectProfile;
        private MetroButton pbDefaultProfile;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The five columns get Name values that InitUserSettings uses as cell keys. MultiSelect is
        /// off and selection covers full rows, so SelectedRows holds at most one row, which every
        /// handler reads at index 0. Enter triggers pbSelectProfile because it is the AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmProfileManagerV2));
            this.gridData = new MetroGrid();
            this.lbEdit = new MetroLabel();
            this.lbDelete = new MetroLabel();
            this.pbNewProfile = new MetroButton();
            this.colName = new DataGridViewTextBoxColumn();
            this.colMySqlServer = new DataGridViewTextBoxColumn();
            this.colDMS = new DataGridViewTextBoxColumn();
            this.colImport = new DataGridViewTextBoxColumn();
            this.colAutoLogin = new DataGridViewTextBoxColumn();
            this.pbSelectProfile = new MetroButton();
            this.pbDefaultProfile = new MetroButton();
            ((ISupportInitialize)(this.gridData)).BeginInit();
            this.SuspendLayout();
            // 
            // gridData
            // 
            this.gridData.AllowUserToAddRows = false;
            this.gridData.AllowUserToDeleteRows = false;
            this.gridData.AllowUserToResizeRows = false;
            this.gridData.BackgroundColor = Color.FromArgb(255, 255, 255);
            this.gridData.BorderStyle = BorderStyle.None;
            this.gridData.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridData.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.FromArgb(0, 174, 219);
            headerStyle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            headerStyle.ForeColor = Color.FromArgb(255, 255, 255);
            headerStyle.SelectionBackColor = Color.FromArgb(0, 198, 247);
            headerStyle.SelectionForeColor = Color.FromArgb(17, 17, 17);
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.gridData.ColumnHeadersDefaultCellStyle = headerStyle;
            this.gridData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridData.Columns.AddRange(new DataGridViewColumn[] {
                this.colName,
                this.colMySqlServer,
                this.colDMS,
                this.colImport,
                this.colAutoLogin});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.FromArgb(255, 255, 255);
            cellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            cellStyle.ForeColor = Color.FromArgb(136, 136, 136);
            cellStyle.SelectionBackColor = Color.FromArgb(0, 198, 247);
            cellStyle.SelectionForeColor = Color.FromArgb(17, 17, 17);
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.gridData.DefaultCellStyle = cellStyle;
            this.gridData.EnableHeadersVisualStyles = false;
            this.gridData.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.gridData.GridColor = Color.FromArgb(255, 255, 255);
            this.gridData.Location = new Point(12, 85);
            this.gridData.MultiSelect = false;
            this.gridData.Name = "gridData";
            this.gridData.ReadOnly = true;
            this.gridData.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = Color.FromArgb(0, 174, 219);
            rowHeaderStyle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            rowHeaderStyle.ForeColor = Color.FromArgb(255, 255, 255);
            rowHeaderStyle.SelectionBackColor = Color.FromArgb(0, 198, 247);
            rowHeaderStyle.SelectionForeColor = Color.FromArgb(17, 17, 17);
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.gridData.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.gridData.RowHeadersVisible = false;
            this.gridData.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridData.Size = new Size(572, 150);
            this.gridData.Style = MetroColorStyle.Blue;
            this.gridData.TabIndex = 0;
            this.gridData.Theme = MetroThemeStyle.Light;
            // 
            // lbEdit
            // 
            this.lbEdit.AutoSize = true;
            this.lbEdit.Cursor = Cursors.Hand;
            this.lbEdit.Location = new Point(12, 243);
            this.lbEdit.Name = "lbEdit";
            this.lbEdit.Size = new Size(72, 19);
            this.lbEdit.TabIndex = 2;
            this.lbEdit.Text = "Bearbeiten";
            this.lbEdit.Theme = MetroThemeStyle.Dark;
            this.lbEdit.Click += new EventHandler(this.lbEdit_Click);
            // 
            // lbDelete
            // 
            this.lbDelete.AutoSize = true;
            this.lbDelete.Cursor = Cursors.Hand;
            this.lbDelete.ForeColor = Color.Red;
            this.lbDelete.Location = new Point(90, 243);
            this.lbDelete.Name = "lbDelete";
            this.lbDelete.Size = new Size(55, 19);
            this.lbDelete.TabIndex = 3;
            this.lbDelete.Text = "Löschen";
            this.lbDelete.Theme = MetroThemeStyle.Dark;
            this.lbDelete.UseCustomForeColor = true;
            this.lbDelete.Click += new EventHandler(this.lbDelete_Click);
            // 
            // pbNewProfile
            // 
            this.pbNewProfile.Location = new Point(442, 54);
            this.pbNewProfile.Name = "pbNewProfile";
            this.pbNewProfile.Size = new Size(142, 25);
            this.pbNewProfile.TabIndex = 4;
            this.pbNewProfile.Text = "Neues Profil anlegen";
            this.pbNewProfile.Theme = MetroThemeStyle.Dark;
            this.pbNewProfile.UseSelectable = true;
            this.pbNewProfile.Click += new EventHandler(this.pbNewProfile_Click);
            // 
            // colName
            // 
            this.colName.HeaderText = "Profilname";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colMySqlServer
            // 
            this.colMySqlServer.HeaderText = "MySQL";
            this.colMySqlServer.Name = "colMySqlServer";
            this.colMySqlServer.ReadOnly = true;
            // 
            // colDMS
            // 
            this.colDMS.HeaderText = "DMS-Pfad";
            this.colDMS.Name = "colDMS";
            this.colDMS.ReadOnly = true;
            // 
            // colImport
            // 
            this.colImport.HeaderText = "Import-Pfad";
            this.colImport.Name = "colImport";
            this.colImport.ReadOnly = true;
            // 
            // colAutoLogin
            // 
            this.colAutoLogin.HeaderText = "Default";
            this.colAutoLogin.Name = "colAutoLogin";
            this.colAutoLogin.ReadOnly = true;
            // 
            // pbSelectProfile
            // 
            this.pbSelectProfile.Location = new Point(442, 243);
            this.pbSelectProfile.Name = "pbSelectProfile";
            this.pbSelectProfile.Size = new Size(142, 25);
            this.pbSelectProfile.TabIndex = 5;
            this.pbSelectProfile.Text = "Profil auswählen";
            this.pbSelectProfile.Theme = MetroThemeStyle.Dark;
            this.pbSelectProfile.UseSelectable = true;
            this.pbSelectProfile.Click += new EventHandler(this.pbSelectProfile_Click);
            // 
            // pbDefaultProfile
            // 
            this.pbDefaultProfile.Location = new Point(294, 243);
            this.pbDefaultProfile.Name = "pbDefaultProfile";
            this.pbDefaultProfile.Size = new Size(142, 25);
            this.pbDefaultProfile.TabIndex = 6;
            this.pbDefaultProfile.Text = "Standardprofil";
            this.pbDefaultProfile.Theme = MetroThemeStyle.Dark;
            this.pbDefaultProfile.UseSelectable = true;
            this.pbDefaultProfile.Click += new EventHandler(this.pbDefaultProfile_Click);
            // 
            // frmProfileManagerV2
            // 
            this.AcceptButton = this.pbSelectProfile;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(598, 290);
            this.ControlBox = false;
            this.Controls.Add(this.pbDefaultProfile);
            this.Controls.Add(this.pbSelectProfile);
            this.Controls.Add(this.pbNewProfile);
            this.Controls.Add(this.lbDelete);
            this.Controls.Add(this.lbEdit);
            this.Controls.Add(this.gridData);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmProfileManagerV2";
            this.Text = "smallDMS - Profil Manager";
            this.Theme = MetroThemeStyle.Dark;
            ((ISupportInitialize)(this.gridData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Set only when a profile is picked; this form never assigns it.
        /// </summary>
        public cUserSettingsData CurrentProfile = null;

        /// <summary>
        /// Replaced by each reload from the server response and null until the first fetch returns.
        /// </summary>
        private List<cUserSettingsData> CurrentUserSettings = null;

        public frmProfileManagerV2()
        {
            // The grid must exist before InitUserSettings clears and fills it.
            InitializeComponent();

            this.InitUserSettings();
        }

        /// <summary>
        /// Async void, so the constructor does not wait; the grid fills after the form may already
        /// be shown. Failures are logged, never rethrown.
        /// </summary>
        private async void InitUserSettings()
        {
            try
            {
                // Cleared before the fetch so a reload never appends to old rows.
                this.gridData.Rows.Clear();

                // The web call runs on the thread pool, and the await resumes on the UI thread,
                // where the rows below are added.
                cUserSettingsResponse userSettings = await Task.Run(() => { return WebCommunication.UserSettingsGet(); });

                // A null response or null list throws here and is logged; the grid then stays
                // empty.
                CurrentUserSettings = userSettings.UserSettingsData;

                foreach (cUserSettingsData profile in CurrentUserSettings)
                {
                    // Add() with no arguments appends one empty row and returns its index, which
                    // is then used to fill the cells.
                    int index = gridData.Rows.Add();

                    // Cells are addressed by column Name, so renaming a column breaks this lookup.
                    gridData.Rows[index].Cells["colName"].Value = profile.ToString();
                    gridData.Rows[index].Cells["colMySqlServer"].Value = profile.UseMySQL.ToString();
                    gridData.Rows[index].Cells["colDMS"].Value = profile.DMSPath;
                    gridData.Rows[index].Cells["colImport"].Value = profile.ImportPath;

                    // A null AutoLogin shows as "Nein"; only the value 1 shows "Ja".
                    string defaultLogin = "Nein";
                    if (profile.AutoLogin != null)
                    {
                        defaultLogin = (profile.AutoLogin == 1) ? "Ja" : "Nein";
                    }

                    gridData.Rows[index].Cells["colAutoLogin"].Value = defaultLogin;
                    // The row keeps its settings object; edit, delete, default and select all read
                    // it back from Tag.
                    gridData.Rows[index].Tag = profile;
                }

                gridData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }
            catch (Exception ex)
            {
                // Rows added before a failure stay in the grid, so a partial list can remain
                // visible.
                Log.Error(this, "ProfilManager.ProfilManager", ex);
            }
        }

        private void pbNewProfile_Click(object sender, EventArgs e)
        {
            // Limit of three profiles, counted from the last load. A null list, before the first
            // load finishes, lets the dialog open.
            if (null != CurrentUserSettings && 3 <= CurrentUserSettings.Count)
            {
                MessageBox.Show(
                    "Sie haben die maximale Anzahl an Benutzerprofilen erreicht. Bitte löschen Sie zunächst ein vorhandenes Profil, bevor Sie ein neues Profil anlegen können.",
                    "Kein freies Benutzerprofil",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }

            // ShowDialog blocks until the settings dialog closes, and using disposes it before the
            // reload runs.
            using (frmSettings frmSettings = new frmSettings())
                frmSettings.ShowDialog();
            // Reloads whether or not the dialog saved anything.
            this.InitUserSettings();
        }


        private async void lbDelete_Click(object sender, EventArgs e)
        {
            // Does nothing when no row is selected or the row has no Tag; edit, default and select
            // use the same guard.
            if (this.gridData.SelectedRows.Count > 0)
            {
                if (null != this.gridData.SelectedRows[0].Tag)
                {
                    cUserSettingsData toDelete = (cUserSettingsData)this.gridData.SelectedRows[0].Tag;

                    // Only a Yes answer sends the delete, which names the profile by its Ident.
                    if (MessageBox.Show(
                        string.Format("Wollen Sie das Profil\"{0}\" endgültig löschen?", toDelete.ToString()),
                        "Profil löschen?",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The response is not checked; the list is reloaded either way so the grid
                        // shows the server state.
                        await Task.Run(() => { return WebCommunication.UserSettingsDelete(toDelete.Ident); });
                        // The reload starts only after the delete call has returned, so the fetch
                        // reflects the server state after the delete.
                        this.InitUserSettings();
                    }
                }
            }
        }

        private void lbEdit_Click(object sender, EventArgs e)
        {
            if (this.gridData.SelectedRows.Count > 0)
            {
                if (null != this.gridData.SelectedRows[0].Tag)
                {
                    cUserSettingsData toEdit = (cUserSettingsData)this.gridData.SelectedRows[0].Tag;

                    // The dialog gets the object stored on the row. The reload then rebuilds every
                    // row, so each Tag holds a freshly fetched object.
                    using (frmSettings frmSettings = new frmSettings(toEdit))
                        frmSettings.ShowDialog();
                    this.InitUserSettings();
                }
            }
        }

        private async void pbDefaultProfile_Click(object sender, EventArgs e)
        {
            if (this.gridData.SelectedRows.Count > 0)
            {
                if (null != this.gridData.SelectedRows[0].Tag)
                {
                    // Example: AutoLogin 1 sends 1 and null sends 0. The Default column is updated
                    // only by the reload that follows, not by this object.
                    cUserSettingsData toDefault = (cUserSettingsData)this.gridData.SelectedRows[0].Tag;

                    // Sends the current AutoLogin, with null sent as 0, so the server can flip it.
                    await Task.Run(() => { return WebCommunication.UserSettingsDefaultToggle(toDefault.Ident, (toDefault.AutoLogin == null) ? 0 : toDefault.AutoLogin.Value); });
                    this.InitUserSettings();
                }
            }
        }

        private void pbSelectProfile_Click(object sender, EventArgs e)
        {
            if (this.gridData.SelectedRows.Count > 0)
            {
                if (null != this.gridData.SelectedRows[0].Tag)
                {
                    cUserSettingsData toSelect = (cUserSettingsData)this.gridData.SelectedRows[0].Tag;

                    // Loads the chosen profile before closing; CurrentProfile is left unchanged.
                    LittleHelper.UserDataInit(toSelect);
                    // Close runs only after UserDataInit returns; if that call throws, the form
                    // stays open.
                    this.Close();
                }
            }
        }
    }
}
