/*
 * Shows a list of profiles and returns the one the user picks. The constructor fills the list,
 * with each row's Tag holding its profile object. The select button, Enter (the button is
 * AcceptButton) and a double-click all go through ProfileSelect. It stores the chosen object, sets
 * DialogResult to OK and closes, so the caller reads SelectedProfile after ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace sdmsV2
{
    /// <summary>
    /// Lets the user pick one of several V1 profiles for the import. SelectedProfile stays null
    /// when the dialog is closed without a choice.
    /// </summary>
    public class frmProfileImport : MetroForm
    {
        public UserProfileSerializer SelectedProfile;

        public frmProfileImport(List<UserProfileSerializer> p_Profiles)
        {
            SelectedProfile = null;

            InitializeComponent();
            // This must run after InitializeComponent, since listProfiles is created there.
            ProfileListLoad(p_Profiles);
        }

        private void ProfileListLoad(List<UserProfileSerializer> p_Profiles)
        {
            listProfiles.Items.Clear();

            // A null list leaves the dialog empty, so pressing the button only shows the warning.
            if (p_Profiles == null)
                return;

            foreach (UserProfileSerializer profile in p_Profiles)
            {
                // Files that could not be read come in as null and are left out.
                if (profile == null)
                    continue;

                ListViewItem newListItem = new ListViewItem(profile.Name ?? string.Empty);
                newListItem.SubItems.Add(profile.LocalDMSPath ?? string.Empty);
                // The Tag keeps the profile instance itself, so ProfileSelect returns that same
                // object without a lookup.
                newListItem.Tag = profile;
                listProfiles.Items.Add(newListItem);
            }

            // The first row is preselected, so confirming at once takes the first profile.
            if (listProfiles.Items.Count > 0)
                listProfiles.Items[0].Selected = true;
        }

        private void ProfileSelect()
        {
            // With no row selected, a warning appears and the dialog stays open.
            if (listProfiles.SelectedItems.Count <= 0)
            {
                MetroMessageBox.Show(this, "Bitte wählen Sie das Profil aus, das übernommen werden soll.", "Kein Profil gewählt", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // MultiSelect is off, so index 0 is the only selection.
            SelectedProfile = (UserProfileSerializer)listProfiles.SelectedItems[0].Tag;
            // OK is set before Close so that ShowDialog reports it. Closing any other way leaves
            // SelectedProfile null.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void pbSelect_Click(object sender, EventArgs e)
        {
            ProfileSelect();
        }

        private void listProfiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on empty space selects nothing; this guard skips the warning in that
            // case.
            if (listProfiles.SelectedItems.Count > 0)
                ProfileSelect();
        }

        #region Designer

        private IContainer components = null;
        private ListView listProfiles;
        private ColumnHeader colName;
        private ColumnHeader colDMS;
        private MetroButton pbSelect;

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
            this.listProfiles = new ListView();
            this.colName = new ColumnHeader();
            this.colDMS = new ColumnHeader();
            this.pbSelect = new MetroButton();
            this.SuspendLayout();
            // 
            // listProfiles
            // 
            this.listProfiles.BorderStyle = BorderStyle.FixedSingle;
            this.listProfiles.Columns.AddRange(new ColumnHeader[] {
                this.colName,
                this.colDMS});
            this.listProfiles.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listProfiles.FullRowSelect = true;
            this.listProfiles.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listProfiles.HideSelection = false;
            this.listProfiles.Location = new Point(23, 63);
            this.listProfiles.MultiSelect = false;
            this.listProfiles.Name = "listProfiles";
            this.listProfiles.Size = new Size(434, 200);
            this.listProfiles.TabIndex = 0;
            this.listProfiles.UseCompatibleStateImageBehavior = false;
            this.listProfiles.View = View.Details;
            this.listProfiles.MouseDoubleClick += new MouseEventHandler(this.listProfiles_MouseDoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Profilname";
            this.colName.Width = 150;
            // 
            // colDMS
            // 
            this.colDMS.Text = "DMS-Pfad";
            this.colDMS.Width = 280;
            // 
            // pbSelect
            // 
            this.pbSelect.Location = new Point(336, 275);
            this.pbSelect.Name = "pbSelect";
            this.pbSelect.Size = new Size(121, 23);
            this.pbSelect.TabIndex = 1;
            this.pbSelect.Text = "Übernehmen";
            this.pbSelect.UseSelectable = true;
            this.pbSelect.Click += new EventHandler(this.pbSelect_Click);
            // 
            // frmProfileImport
            // 
            this.AcceptButton = this.pbSelect;
            this.ClientSize = new Size(480, 320);
            this.Controls.Add(this.pbSelect);
            this.Controls.Add(this.listProfiles);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProfileImport";
            this.Resizable = false;
            this.ShadowType = MetroFormShadowType.AeroShadow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Profil für den Import wählen";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
