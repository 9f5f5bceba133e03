/*
 * Shows a Metro-styled window that lists the user profiles stored as *.sdmsProf files under
 * GeneralSetup.LocalPath, and lets the user create, edit or delete them. To create or edit, it
 * hides itself and opens a ProfilAssistant, then reloads the list and shows itself again when that
 * assistant closes. On construction, a background worker posts the running product version to an
 * update server. It then reads an XML version record and stores its download link in
 * GeneralSetup.UpdateLink when the online version is newer. The window can be dragged by passing a
 * left mouse press on to Windows as a press on the caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml;

namespace sdmsV2 {
    public class ProfilManager : MetroFramework.Forms.MetroForm {
        private System.ComponentModel.BackgroundWorker onlineVersionCheck;

        /// <summary>
        /// With HT_CAPTION as wParam, this message makes Windows treat a press anywhere as a press
        /// on the title bar, which starts its own window-move loop.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        private System.Windows.Forms.Label lbNewProfile;
        private System.Windows.Forms.ListView listUserProfile;
        private System.Windows.Forms.ColumnHeader colProfilName;
        private System.Windows.Forms.ColumnHeader colMySQL;
        private System.Windows.Forms.Label lbEdit;
        private System.Windows.Forms.Label lbDeleteProfile;
        private System.Windows.Forms.ColumnHeader colDMS;
        private System.Windows.Forms.ColumnHeader colImport;

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Nötig für das Verschieben des ProgramFenster
        /// </summary>
        private void moveWindow(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                // Releases the capture the control took on mouse-down; otherwise the control keeps
                // the mouse and the system move loop cannot take over.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Hover handler shared by the navigation labels; the cast requires the sender to be a
        /// Label, and DeepSkyBlue on leave matches the designer's default colour.
        /// </summary>
        private void NaviLabelEnter(object sender, EventArgs e) {
            Label currentSender = (Label)sender;
            currentSender.ForeColor = Color.Aqua;
        }
        private void NaviLabelLeave(object sender, EventArgs e) {
            Label currentSender = (Label)sender;
            currentSender.ForeColor = Color.DeepSkyBlue;
        }

        private System.ComponentModel.IContainer components = null;
        
        public ProfilManager() {
            InitializeComponent();
            try {
                // Stored with a trailing backslash so other code can append a file name directly.
                GeneralSetup.ApplicationPath = System.Windows.Forms.Application.StartupPath + "\\";

                onlineVersionCheck = new BackgroundWorker();
                onlineVersionCheck.WorkerReportsProgress = false;
                onlineVersionCheck.WorkerSupportsCancellation = false;
                onlineVersionCheck.DoWork += new DoWorkEventHandler(onlineVersionCheck_DoWork);
                // RunWorkerAsync runs checkNewVersion on a pool thread, so the constructor returns
                // without waiting for the network; errors inside the worker are logged there, and
                // only errors from starting it reach this catch.
                onlineVersionCheck.RunWorkerAsync();
            } catch (Exception ex) {
                Log.Error(this, "ProfilManager.ProfilManager", ex);
            }
        }

        private void onlineVersionCheck_DoWork(object sender, DoWorkEventArgs e) { checkNewVersion(); }
        /// <summary>
        /// Runs off the UI thread, so it touches no control and writes only
        /// GeneralSetup.UpdateLink.
        /// </summary>
        private void checkNewVersion() {
            try {
                // IsInDesignMode is also true while a debugger is attached, so debugging sessions
                // skip the POST; a failed POST is swallowed so that the version download below
                // still runs.
                if (!DesignTimeHelper.IsInDesignMode) {
                    try {
                        // Counter für den Startvorgang
                        WebClient webClient = new WebClient();

                        System.Collections.Specialized.NameValueCollection reqparm = new System.Collections.Specialized.NameValueCollection();
                        reqparm.Add("programVersion", System.Windows.Forms.Application.ProductVersion);
                        webClient.UploadValues("http://www.dms-updates.example/smallDMS/index.php", "POST", reqparm);
                    } catch { }
                }
                // Any network, parse or deserialization failure falls through to the outer catch
                // and is logged, leaving UpdateLink unchanged.
                System.Xml.Serialization.XmlSerializer myMainSerializer = new System.Xml.Serialization.XmlSerializer(typeof(cVersionCheck));
                cVersionCheck myVersionCheck;
                // The reader holds the download's connection until it is closed, also when the file
                // cannot be read.
                using (System.Xml.XmlTextReader myXMLTextReader = new System.Xml.XmlTextReader("http://www.dms-updates.example/smallDMS/version.xml")) {
                    // With DTDs prohibited, a document carrying a DOCTYPE throws instead of being
                    // processed.
                    myXMLTextReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                    myVersionCheck = (cVersionCheck)myMainSerializer.Deserialize(myXMLTextReader);
                }

                if (myVersionCheck != null) {
                    if (this.VersionUpdateExists(myVersionCheck.Version)) {
                        GeneralSetup.UpdateLink = myVersionCheck.DownloadLink;
                    }
                }
            } catch (Exception ex) {
                Log.Error(this, "ProfilManager.checkNewVersion", ex);
            }
        }
        public bool VersionUpdateExists(string onlineVersion) {
            try {
                System.Version currentVersion = new Version(System.Windows.Forms.Application.ProductVersion);
                System.Version newVersion = new Version(onlineVersion);

                if (currentVersion.CompareTo(newVersion) < 0) { return true; }

                return false;
            } catch (Exception ex) {
                Log.Error(this, "ProfilManager.VersionUpdateExists", ex);
                return false;
            }
        }

        // Panel-EventControl
        private void picClose_Click(object sender, EventArgs e) {
            this.Close();
        }
        /// <summary>
        /// Fills the list when the form loads, once GeneralSetup.LocalPath is available.
        /// </summary>
        private void ProfilManager_Load(object sender, EventArgs e) {
            ProfileListLoad();
        }

        /// <summary>
        /// LoadProfiles
        /// Ordner nach *.sdmsProf durchsuchen und Liste updaten.
        /// </summary>
        public void ProfileListLoad() {
            // Rebuilds the list from scratch on every call; files for which
            // LittleHelper.LoadProfile returns null are skipped silently.
            try {
                listUserProfile.Items.Clear();

                // Creates the folder first, so that GetFiles does not throw when no profile has
                // been saved yet.
                if (!Directory.Exists(GeneralSetup.LocalPath)) { Directory.CreateDirectory(GeneralSetup.LocalPath); }
                foreach (string myUserProfileFile in Directory.GetFiles(GeneralSetup.LocalPath, "*.sdmsProf")) {
                    UserProfileSerializer userProfile = LittleHelper.LoadProfile(myUserProfileFile);
                    if (userProfile != null) {
                        UserProfileListViewItem newListItem = new UserProfileListViewItem();
                        newListItem.myUserProfile = userProfile;
                        newListItem.filePath = myUserProfileFile;

                        // Sub-items must be added in column order: Name, MySQL, DMS, Import.
                        newListItem.Text = userProfile.Name;
                        // The MySQL column shows "Nein" when no database is used, a placeholder
                        // when the host is empty, and otherwise the host name.
                        if (!userProfile.UseDatabase) {
                            newListItem.SubItems.Add("Nein");
                        } else {
                            if (String.IsNullOrEmpty(userProfile.MysqlServer)) {
                                newListItem.SubItems.Add("Host nicht eingetragen");
                            } else {
                                newListItem.SubItems.Add(userProfile.MysqlServer);
                            }
                        }
                        newListItem.SubItems.Add(userProfile.LocalDMSPath);
                        newListItem.SubItems.Add(userProfile.ImportDirectory);

                        listUserProfile.Items.Add(newListItem);
                    }
                }
                foreach (ColumnHeader column in listUserProfile.Columns) {
                    // A width of -2 asks the ListView to size each column to its header and
                    // contents, with the last column filling the remaining width.
                    column.Width = -2;
                }
            } catch (Exception ex) {
                // On error, the list keeps whatever rows were added before the failure.
                MessageBox.Show(ex.Message, "ProfileListLoad", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // NeuesProfil
        private void lbNewProfile_Click(object sender, EventArgs e) {
            // The FormClosed handler brings this window back; subscribing after Show is enough
            // because closing only happens through later user action.
            this.Hide();
            ProfilAssistant myAssistant = new ProfilAssistant();
            myAssistant.Show();
            myAssistant.FormClosed += new FormClosedEventHandler(myAssistant_FormClosed);
        }
        /// <summary>
        /// Shared by the new-profile and edit flows, so either way the list reflects what the
        /// assistant saved.
        /// </summary>
        private void myAssistant_FormClosed(object sender, FormClosedEventArgs e) {
            this.ProfileListLoad();
            this.Show();
        }

        // Profilliste löschen/verwalten
        private void pbDeleteProfile_MouseLeave(object sender, EventArgs e) {
            lbDeleteProfile.ForeColor = Color.IndianRed;
        }
        private void pbDeleteProfile_MouseEnter(object sender, EventArgs e) {
            lbDeleteProfile.ForeColor = Color.Red;
        }
        /// <summary>
        /// Edit and delete are offered only while a row is selected; with MultiSelect off, at most
        /// one row can be selected.
        /// </summary>
        private void listUserProfile_SelectedIndexChanged(object sender, EventArgs e) {
            if (listUserProfile.SelectedItems.Count > 0) {
                lbDeleteProfile.Visible = true;
                lbEdit.Visible = true;
            } else {
                lbDeleteProfile.Visible = false;
                lbEdit.Visible = false;
            }
        }
        private void lbDeleteProfile_Click(object sender, EventArgs e) {
            try {
                if (listUserProfile.SelectedItems.Count > 0) {
                    // The cast holds because ProfileListLoad adds only UserProfileListViewItem
                    // rows. The file is deleted without confirmation, then the list is rebuilt
                    // from disk.
                    UserProfileListViewItem fileToDelete = (UserProfileListViewItem)listUserProfile.SelectedItems[0];
                    System.IO.File.Delete(fileToDelete.filePath);
                    this.ProfileListLoad();
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "DeleteProfile", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void lbEdit_Click(object sender, EventArgs e) {
            if (listUserProfile.SelectedItems.Count > 0) {
                UserProfileListViewItem fileToEdit = (UserProfileListViewItem)listUserProfile.SelectedItems[0];

                // Hidden up front because the list is rebuilt when the assistant closes, and no
                // row is selected at that point.
                lbEdit.Visible = false;
                lbDeleteProfile.Visible = false;

                this.Hide();
                ProfilAssistant myAssistant = new ProfilAssistant();
                // The assistant receives the already-deserialized profile object rather than the
                // file path.
                myAssistant.LoadProfile(fileToEdit.myUserProfile);
                myAssistant.Show();
                myAssistant.FormClosed += new FormClosedEventHandler(myAssistant_FormClosed);
            }
        }

        private void listUserProfile_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (listUserProfile.SelectedItems.Count > 0) {
                UserProfileListViewItem myProfile = (UserProfileListViewItem)listUserProfile.SelectedItems[0];
            }
        }
        /// <summary>
        /// Opens the main window only when its StartUp returns true; otherwise this window stays as
        /// it is.
        /// </summary>
        private void UpdateCompleted(object sender, FormClosedEventArgs e) {
            frmMainWindow recentOpenedMainForm = new frmMainWindow();
            if (recentOpenedMainForm.StartUp()) {
                recentOpenedMainForm.FormClosed += new FormClosedEventHandler(myMain_FormClosed);
                this.Hide();
                recentOpenedMainForm.Show();
            }
        }
        private void myMain_FormClosed(object sender, FormClosedEventArgs e) {
            frmMainWindow senderMain = (frmMainWindow)sender;
            // The main window's showProfilManager flag decides whether closing it returns to this
            // profile list or closes this window as well.
            if (senderMain.showProfilManager) {
                this.Show();
            } else {
                this.Close();
            }
        }

        /// <summary>
        /// Disposes the designer container, then lets the base form release the window.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilManager));
            this.lbNewProfile = new System.Windows.Forms.Label();
            this.listUserProfile = new System.Windows.Forms.ListView();
            this.colProfilName = new System.Windows.Forms.ColumnHeader();
            this.colMySQL = new System.Windows.Forms.ColumnHeader();
            this.colDMS = new System.Windows.Forms.ColumnHeader();
            this.colImport = new System.Windows.Forms.ColumnHeader();
            this.lbEdit = new System.Windows.Forms.Label();
            this.lbDeleteProfile = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbNewProfile
            // 
            this.lbNewProfile.AutoSize = true;
            this.lbNewProfile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbNewProfile.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNewProfile.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lbNewProfile.Location = new System.Drawing.Point(23, 224);
            this.lbNewProfile.Name = "lbNewProfile";
            this.lbNewProfile.Size = new System.Drawing.Size(113, 21);
            this.lbNewProfile.TabIndex = 8;
            this.lbNewProfile.Text = "NEUES PROFIL";
            this.lbNewProfile.Click += new System.EventHandler(this.lbNewProfile_Click);
            this.lbNewProfile.MouseEnter += new System.EventHandler(this.NaviLabelEnter);
            this.lbNewProfile.MouseLeave += new System.EventHandler(this.NaviLabelLeave);
            // 
            // listUserProfile
            // 
            this.listUserProfile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listUserProfile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProfilName,
            this.colMySQL,
            this.colDMS,
            this.colImport});
            this.listUserProfile.FullRowSelect = true;
            this.listUserProfile.Location = new System.Drawing.Point(23, 61);
            this.listUserProfile.MultiSelect = false;
            this.listUserProfile.Name = "listUserProfile";
            this.listUserProfile.Size = new System.Drawing.Size(613, 160);
            this.listUserProfile.TabIndex = 9;
            this.listUserProfile.UseCompatibleStateImageBehavior = false;
            this.listUserProfile.View = System.Windows.Forms.View.Details;
            this.listUserProfile.SelectedIndexChanged += new System.EventHandler(this.listUserProfile_SelectedIndexChanged);
            this.listUserProfile.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listUserProfile_MouseDoubleClick);
            // 
            // colProfilName
            // 
            this.colProfilName.Text = "Name";
            this.colProfilName.Width = 200;
            // 
            // colMySQL
            // 
            this.colMySQL.Text = "MySQL";
            this.colMySQL.Width = 125;
            // 
            // colDMS
            // 
            this.colDMS.Text = "DMS";
            // 
            // colImport
            // 
            this.colImport.Text = "Import";
            // 
            // lbEdit
            // 
            this.lbEdit.AutoSize = true;
            this.lbEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbEdit.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEdit.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lbEdit.Location = new System.Drawing.Point(540, 224);
            this.lbEdit.Name = "lbEdit";
            this.lbEdit.Size = new System.Drawing.Size(96, 21);
            this.lbEdit.TabIndex = 14;
            this.lbEdit.Text = "BEARBEITEN";
            this.lbEdit.Visible = false;
            this.lbEdit.Click += new System.EventHandler(this.lbEdit_Click);
            this.lbEdit.MouseEnter += new System.EventHandler(this.NaviLabelEnter);
            this.lbEdit.MouseLeave += new System.EventHandler(this.NaviLabelLeave);
            // 
            // lbDeleteProfile
            // 
            this.lbDeleteProfile.AutoSize = true;
            this.lbDeleteProfile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbDeleteProfile.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDeleteProfile.ForeColor = System.Drawing.Color.IndianRed;
            this.lbDeleteProfile.Location = new System.Drawing.Point(454, 224);
            this.lbDeleteProfile.Margin = new System.Windows.Forms.Padding(15, 11, 3, 0);
            this.lbDeleteProfile.Name = "lbDeleteProfile";
            this.lbDeleteProfile.Size = new System.Drawing.Size(80, 21);
            this.lbDeleteProfile.TabIndex = 15;
            this.lbDeleteProfile.Text = "LÖSCHEN";
            this.lbDeleteProfile.Visible = false;
            this.lbDeleteProfile.Click += new System.EventHandler(this.lbDeleteProfile_Click);
            this.lbDeleteProfile.MouseEnter += new System.EventHandler(this.pbDeleteProfile_MouseEnter);
            this.lbDeleteProfile.MouseLeave += new System.EventHandler(this.pbDeleteProfile_MouseLeave);
            // 
            // ProfilManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(657, 259);
            this.Controls.Add(this.lbDeleteProfile);
            this.Controls.Add(this.lbEdit);
            this.Controls.Add(this.listUserProfile);
            this.Controls.Add(this.lbNewProfile);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ProfilManager";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.Text = "smallDMS - ProfilManager";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Load += new System.EventHandler(this.ProfilManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    /// <summary>
    /// A list row that carries its deserialized profile and source file path, so delete and edit
    /// can act on the row without reading the file again.
    /// </summary>
    public class UserProfileListViewItem : ListViewItem {
        public UserProfileSerializer myUserProfile = null;
        public string filePath = String.Empty;
    }
    /// <summary>
    /// Small helper class for VS-Designer
    /// </summary>
    public static class DesignTimeHelper {
        /// <summary>
        /// True in the forms designer, whenever a debugger is attached, or when the current process
        /// name contains "devenv"; the Process object is disposed after its name is read.
        /// </summary>
        public static bool IsInDesignMode {
            get {
                bool result = LicenseManager.UsageMode == LicenseUsageMode.Designtime || System.Diagnostics.Debugger.IsAttached;
                if (!result) {
                    using (Process p = Process.GetCurrentProcess()) {
                        return p.ProcessName.ToLowerInvariant().Contains("devenv");
                    }
                }
                return result;
            }
        }
    }
}
