/*
 * Creates or edits a V1 profile file in two steps. Page 1 fields are checked by ProfileInputCheck
 * and copied into profileAssistentSettings; the database form is then hosted inside panelContent
 * as page 2. Finishing, by pbNext or the page's own accept event, calls the page's Next and then
 * ProfileSave, which writes the settings as XML under GeneralSetup.LocalPath and handles renames;
 * the form closes only if both succeed. To edit a profile, call LoadProfile after construction,
 * because the constructor resets the settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace sdmsV2
{
    /// <summary>
    /// Wizard for a V1 profile (*.sdmsProf in GeneralSetup.LocalPath). Page 1 takes the name and
    /// the folders, page 2 is the database page. The entries are kept in profileAssistentSettings
    /// until the profile is saved.
    /// </summary>
    public class ProfilAssistant : MetroForm
    {
        /// <summary>
        /// Appended to the profile name to form the file name, e.g. "Office" becomes
        /// "Office.sdmsProf".
        /// </summary>
        private const string ProfileExtension = ".sdmsProf";

        // Created only when page 2 is first shown, because its constructor reads
        // profileAssistentSettings.
        private database databasePage = null;

        // Name of the profile being edited, null for a new profile. A changed name removes the
        // old file after saving.
        private string originalProfileName = null;

        public ProfilAssistant()
        {
            InitializeComponent();
            // This reset runs before any LoadProfile call, so the loaded values win; the other way
            // round, the reset would wipe them.
            SettingsReset();
            // Index 0 is "Kopieren", which matches ImportProcess.Copy = 0.
            cmbImportAction.SelectedIndex = 0;
        }

        /// <summary>
        /// A new wizard starts with empty values, so nothing of an earlier run is taken over.
        /// </summary>
        private void SettingsReset()
        {
            profileAssistentSettings.UseDatabase = false;
            profileAssistentSettings.MysqlServer = string.Empty;
            profileAssistentSettings.MysqlDatabase = string.Empty;
            profileAssistentSettings.MysqlUsername = string.Empty;
            profileAssistentSettings.MysqlPassword = string.Empty;
            profileAssistentSettings.UseFTP = false;
            profileAssistentSettings.FtpServer = string.Empty;
            profileAssistentSettings.FtpUsername = string.Empty;
            profileAssistentSettings.FtpPassword = string.Empty;
            profileAssistentSettings.FtpUseSFtp = false;
            profileAssistentSettings.ImportAction = ImportProcess.Copy;
            profileAssistentSettings.LocalDMSPath = string.Empty;
            profileAssistentSettings.ImportDirectory = string.Empty;
            profileAssistentSettings.ProfileName = string.Empty;
        }

        /// <summary>
        /// Opens an existing profile for editing.
        /// </summary>
        public void LoadProfile(UserProfileSerializer p_Profile)
        {
            // A null profile leaves the wizard in its new-profile state, with originalProfileName
            // still null.
            if (p_Profile == null)
                return;

            // This is taken before the null check below, so a profile with a null name still
            // counts as new in ProfileSave.
            originalProfileName = p_Profile.Name;

            profileAssistentSettings.ProfileName = p_Profile.Name ?? string.Empty;
            profileAssistentSettings.LocalDMSPath = p_Profile.LocalDMSPath ?? string.Empty;
            profileAssistentSettings.ImportDirectory = p_Profile.ImportDirectory ?? string.Empty;
            // Any value other than Copy, including an undefined number read from the file, becomes
            // Move, so the combo index set below is 0 or 1.
            profileAssistentSettings.ImportAction = p_Profile.ImportAction == ImportProcess.Copy ? ImportProcess.Copy : ImportProcess.Move;
            profileAssistentSettings.UseDatabase = p_Profile.UseDatabase;
            profileAssistentSettings.MysqlServer = p_Profile.MysqlServer ?? string.Empty;
            profileAssistentSettings.MysqlDatabase = p_Profile.MysqlDatabase ?? string.Empty;
            profileAssistentSettings.MysqlUsername = p_Profile.MysqlUsername ?? string.Empty;
            // The password is cleared first, so a failed decryption leaves it empty instead of
            // keeping the encrypted text.
            profileAssistentSettings.MysqlPassword = string.Empty;
            if (!string.IsNullOrEmpty(p_Profile.MysqlPassword))
            {
                try
                {
                    // The same key is used to encrypt in ProfileSave, so saving and reloading
                    // returns the password that was entered.
                    profileAssistentSettings.MysqlPassword = cCrypto.DecryptStringAES(p_Profile.MysqlPassword, "ENCRYPTION_KEY_PLACEHOLDER");
                }
                catch (Exception ex)
                {
                    // The password has to be entered again on the database page.
                    Log.Warning(this, "ProfilAssistant.LoadProfile", ex.Message);
                }
            }

            // ProfileInputCheck copies these field values back into profileAssistentSettings when
            // Weiter is pressed.
            dfProfileName.Text = profileAssistentSettings.ProfileName;
            dfDMSPath.Text = profileAssistentSettings.LocalDMSPath;
            dfImportPath.Text = profileAssistentSettings.ImportDirectory;
            // Casting gives 0 for Copy and 1 for Move, the order of the combo items.
            cmbImportAction.SelectedIndex = (int)profileAssistentSettings.ImportAction;
            Text = "smallDMS - Profil bearbeiten";
        }

        #region Page 1: profile
        /// <summary>
        /// One button serves both pages: while page 2 is visible it finishes, otherwise it checks
        /// page 1 and moves on.
        /// </summary>
        private void pbNext_Click(object sender, EventArgs e)
        {
            // databasePage is null until page 2 is first shown, so the first press always goes to
            // the page 1 check.
            if (databasePage != null && databasePage.Visible)
            {
                Finish();
                return;
            }

            if (ProfileInputCheck())
                DatabasePageShow();
        }

        /// <summary>
        /// Page 1 is complete when every field is filled and both folders exist; the values then
        /// go into profileAssistentSettings.
        /// </summary>
        private bool ProfileInputCheck()
        {
            // SelectedIndex is -1 when nothing is chosen. Directory.Exists also returns false for
            // a path that names a file or cannot be reached.
            if (string.IsNullOrEmpty(dfProfileName.Text) || string.IsNullOrEmpty(dfDMSPath.Text) || string.IsNullOrEmpty(dfImportPath.Text) || cmbImportAction.SelectedIndex <= -1 ||
                !Directory.Exists(dfDMSPath.Text) || !Directory.Exists(dfImportPath.Text))
            {
                MetroMessageBox.Show(this, "Bitte füllen Sie das Formular vollständig aus und stellen Sie sicher, dass die gewählten Import und DMS-Ordner vorhanden sind.", "Unvollständige Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Both slashes are checked directly because the platform's list does not hold '\\' on
            // every system; a slash would place the profile file in another folder.
            if (dfProfileName.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || dfProfileName.Text.IndexOfAny(new char[] { '\\', '/' }) >= 0)
            {
                MetroMessageBox.Show(this, "Der Profilname enthält Zeichen, die in einem Dateinamen nicht erlaubt sind.", "Ungültiger Profilname", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Values are copied only after both checks pass, so a rejected entry leaves the
            // earlier values in profileAssistentSettings.
            profileAssistentSettings.ProfileName = dfProfileName.Text;
            profileAssistentSettings.LocalDMSPath = dfDMSPath.Text;
            profileAssistentSettings.ImportDirectory = dfImportPath.Text;
            profileAssistentSettings.ImportAction = (ImportProcess)cmbImportAction.SelectedIndex;
            return true;
        }

        private void picOpenPath_MouseClick(object sender, MouseEventArgs e)
        {
            // On cancel or on an unreachable folder the field keeps its text.
            string selectedPath = FolderSelect("Bitte wählen Sie einen Speicherort für das smallDMS-Archiv aus.");
            if (selectedPath != null)
                dfDMSPath.Text = selectedPath;
        }

        private void picImportPath_MouseClick(object sender, MouseEventArgs e)
        {
            string selectedPath = FolderSelect("Bitte wählen Sie einen Speicherort für das automatische Import-Verzeichnis von smallDMS aus.");
            if (selectedPath != null)
                dfImportPath.Text = selectedPath;
        }

        /// <summary>
        /// Returns the chosen folder, or null when the dialog was cancelled or the folder cannot
        /// be reached.
        /// </summary>
        private string FolderSelect(string p_Description)
        {
            using (FolderBrowserDialog openPath = new FolderBrowserDialog())
            {
                openPath.Description = p_Description;
                openPath.ShowNewFolderButton = true;

                // Cancelling or closing the dialog gives a result other than OK.
                if (openPath.ShowDialog() != DialogResult.OK)
                    return null;

                if (!Directory.Exists(openPath.SelectedPath))
                {
                    MetroMessageBox.Show(this, "Der eingetragene Ordner existiert nicht oder es besteht kein Zugriff. Bitte prüfen Sie Ihre Eingabe/Einstellungen.", "Ordner nicht verfügbar", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return null;
                }

                return openPath.SelectedPath;
            }
        }
        #endregion

        #region Page 2: database
        /// <summary>
        /// Page 2 is a separate form used as a child control. TopLevel must be false before it is
        /// added to panelContent.Controls, because adding a top-level form throws.
        /// </summary>
        private void DatabasePageShow()
        {
            try
            {
                // The page is created once and reused, so its entries survive going back to page 1
                // and forward again.
                if (databasePage == null)
                {
                    databasePage = new database();
                    databasePage.TopLevel = false;
                    databasePage.FormBorderStyle = FormBorderStyle.None;
                    databasePage.Dock = DockStyle.Fill;
                    // The handler is attached only when the page is created, so one accept calls
                    // Finish only once.
                    databasePage.OnAcceptClick += databasePage_OnAcceptClick;
                    panelContent.Controls.Add(databasePage);
                }

                // Hiding panelProfile lets the docked page take the whole content area.
                panelProfile.Visible = false;
                databasePage.Show();
                databasePage.BringToFront();

                pbBack.Visible = true;
                // The text only tells the user the next press finishes; pbNext_Click decides by
                // databasePage.Visible.
                pbNext.Text = "Fertigstellen";
            }
            catch (Exception ex)
            {
                Log.Error(this, "ProfilAssistant.DatabasePageShow", ex);
            }
        }

        /// <summary>
        /// Going back hides page 2 without disposing it, so its entries remain for the next Weiter.
        /// </summary>
        private void pbBack_Click(object sender, EventArgs e)
        {
            if (databasePage != null)
                databasePage.Hide();

            panelProfile.Visible = true;
            pbBack.Visible = false;
            pbNext.Text = "Weiter";
            dfProfileName.Focus();
        }

        /// <summary>
        /// The page's own accept button takes the same route as pbNext on page 2.
        /// </summary>
        private void databasePage_OnAcceptClick()
        {
            Finish();
        }

        /// <summary>
        /// The database page checks its entries (and creates the MySQL database); only then is
        /// the profile saved and the wizard closed.
        /// </summary>
        private void Finish()
        {
            // Guards against a call before page 2 was ever created.
            if (databasePage == null)
                return;

            // When Next returns false the wizard stays open on page 2.
            if (!databasePage.Next())
                return;

            // A failed or declined save also keeps the wizard open, so the user can change the
            // name and try again.
            if (ProfileSave())
                Close();
        }
        #endregion

        #region Save
        private static string ProfileFilePathGet(string p_ProfileName)
        {
            // ProfileInputCheck keeps path separators out of the name, so Path.Combine always
            // yields a file directly in LocalPath.
            return Path.Combine(GeneralSetup.LocalPath, p_ProfileName + ProfileExtension);
        }

        /// <summary>
        /// Writes profileAssistentSettings as a V1 profile; the MySQL password is stored
        /// encrypted.
        /// </summary>
        private bool ProfileSave()
        {
            try
            {
                string profileName = profileAssistentSettings.ProfileName;
                // renamed is set by any difference, even letter case alone: "office" to "Office"
                // makes renamed and sameFile both true.
                bool renamed = originalProfileName != null && !string.Equals(originalProfileName, profileName, StringComparison.Ordinal);
                // The comparison ignores case, so an unchanged name gives sameFile true and
                // renamed false: no question, no deletion. "Office" to "Home" gives renamed true
                // and sameFile false.
                bool sameFile = originalProfileName != null && string.Equals(originalProfileName, profileName, StringComparison.OrdinalIgnoreCase);

                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(GeneralSetup.LocalPath))
                    Directory.CreateDirectory(GeneralSetup.LocalPath);

                string filePath = ProfileFilePathGet(profileName);
                // A new profile whose file exists, or a rename onto another existing profile,
                // needs confirmation before overwriting.
                if (!sameFile && File.Exists(filePath))
                {
                    // Any answer but Yes returns false, so Finish keeps the wizard open.
                    if (MetroMessageBox.Show(this, string.Format("Es existiert bereits ein Profil mit dem Namen \"{0}\". Soll es überschrieben werden?", profileName), "Profil vorhanden", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return false;
                }

                UserProfileSerializer profile = new UserProfileSerializer();
                profile.Name = profileName;
                profile.UseDatabase = profileAssistentSettings.UseDatabase;
                profile.MysqlServer = profileAssistentSettings.MysqlServer;
                profile.MysqlDatabase = profileAssistentSettings.MysqlDatabase;
                profile.MysqlUsername = profileAssistentSettings.MysqlUsername;
                // A null password becomes empty before encryption; LoadProfile decrypts only a
                // non-empty stored value.
                profile.MysqlPassword = cCrypto.EncryptStringAES(profileAssistentSettings.MysqlPassword ?? string.Empty, "ENCRYPTION_KEY_PLACEHOLDER");
                profile.ImportAction = profileAssistentSettings.ImportAction;
                profile.LocalDMSPath = profileAssistentSettings.LocalDMSPath;
                profile.ImportDirectory = profileAssistentSettings.ImportDirectory;

                // A name changed only in upper/lower case may be the same file (Windows) or a
                // second one (Linux): the old file goes first, so exactly one remains.
                if (renamed && sameFile && File.Exists(ProfileFilePathGet(originalProfileName)))
                    File.Delete(ProfileFilePathGet(originalProfileName));

                XmlSerializer profileSerializer = new XmlSerializer(typeof(UserProfileSerializer));
                // With append set to false an existing file is replaced as a whole.
                using (StreamWriter profileWriter = new StreamWriter(filePath, false))
                {
                    profileSerializer.Serialize(profileWriter, profile);
                }

                // For a real rename the old file is deleted only after the new one is written, so
                // a failed write leaves the old profile in place.
                if (renamed && !sameFile && File.Exists(ProfileFilePathGet(originalProfileName)))
                    File.Delete(ProfileFilePathGet(originalProfileName));

                // Later saves from the same wizard treat this name as the original, so saving
                // again neither asks nor deletes.
                originalProfileName = profileName;
                return true;
            }
            catch (Exception ex)
            {
                // Any I/O or serialization error is logged and returns false, which keeps the
                // wizard open.
                Log.Error(this, "ProfilAssistant.ProfileSave", ex);
                return false;
            }
        }
        #endregion

        #region Designer

        private IContainer components = null;
        private Panel panelContent;
        private Panel panelProfile;
        private Label lbHeader;
        private MetroLabel lbInfo;
        private MetroLabel lbProfileName;
        private MetroTextBox dfProfileName;
        private MetroLabel lbDMSPath;
        private MetroTextBox dfDMSPath;
        private PictureBox picOpenPath;
        private MetroLabel lbImportPath;
        private MetroTextBox dfImportPath;
        private PictureBox picImportPath;
        private MetroLabel lbImportAction;
        private MetroComboBox cmbImportAction;
        private MetroButton pbBack;
        private MetroButton pbNext;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelProfile fills panelContent, which later also hosts the database page; pbBack starts
        /// hidden and appears only on page 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent = new Panel();
            this.panelProfile = new Panel();
            this.lbHeader = new Label();
            this.lbInfo = new MetroLabel();
            this.lbProfileName = new MetroLabel();
            this.dfProfileName = new MetroTextBox();
            this.lbDMSPath = new MetroLabel();
            this.dfDMSPath = new MetroTextBox();
            this.picOpenPath = new PictureBox();
            this.lbImportPath = new MetroLabel();
            this.dfImportPath = new MetroTextBox();
            this.picImportPath = new PictureBox();
            this.lbImportAction = new MetroLabel();
            this.cmbImportAction = new MetroComboBox();
            this.pbBack = new MetroButton();
            this.pbNext = new MetroButton();
            ((ISupportInitialize)(this.picOpenPath)).BeginInit();
            ((ISupportInitialize)(this.picImportPath)).BeginInit();
            this.panelContent.SuspendLayout();
            this.panelProfile.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.BackColor = Color.White;
            this.panelContent.Controls.Add(this.panelProfile);
            this.panelContent.Location = new Point(20, 60);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new Size(470, 435);
            this.panelContent.TabIndex = 0;
            // 
            // panelProfile
            // 
            this.panelProfile.Controls.Add(this.cmbImportAction);
            this.panelProfile.Controls.Add(this.lbImportAction);
            this.panelProfile.Controls.Add(this.picImportPath);
            this.panelProfile.Controls.Add(this.dfImportPath);
            this.panelProfile.Controls.Add(this.lbImportPath);
            this.panelProfile.Controls.Add(this.picOpenPath);
            this.panelProfile.Controls.Add(this.dfDMSPath);
            this.panelProfile.Controls.Add(this.lbDMSPath);
            this.panelProfile.Controls.Add(this.dfProfileName);
            this.panelProfile.Controls.Add(this.lbProfileName);
            this.panelProfile.Controls.Add(this.lbInfo);
            this.panelProfile.Controls.Add(this.lbHeader);
            this.panelProfile.Dock = DockStyle.Fill;
            this.panelProfile.Location = new Point(0, 0);
            this.panelProfile.Name = "panelProfile";
            this.panelProfile.Size = new Size(470, 435);
            this.panelProfile.TabIndex = 0;
            // 
            // lbHeader
            // 
            this.lbHeader.AutoSize = true;
            this.lbHeader.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbHeader.ForeColor = Color.FromArgb(64, 64, 64);
            this.lbHeader.Location = new Point(24, 27);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new Size(65, 30);
            this.lbHeader.TabIndex = 0;
            this.lbHeader.Text = "Profil";
            // 
            // lbInfo
            // 
            this.lbInfo.Location = new Point(24, 70);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new Size(420, 60);
            this.lbInfo.TabIndex = 1;
            this.lbInfo.Text = "Geben Sie dem Profil einen Namen und wählen Sie den Ordner für das smallDMS-Archiv sowie das Import-Verzeichnis aus, aus dem neue Dokumente übernommen werden.";
            this.lbInfo.WrapToLine = true;
            // 
            // lbProfileName
            // 
            this.lbProfileName.AutoSize = true;
            this.lbProfileName.Location = new Point(24, 150);
            this.lbProfileName.Name = "lbProfileName";
            this.lbProfileName.Size = new Size(72, 19);
            this.lbProfileName.TabIndex = 2;
            this.lbProfileName.Text = "Profilname";
            // 
            // dfProfileName
            // 
            this.dfProfileName.Lines = new string[0];
            this.dfProfileName.Location = new Point(140, 149);
            this.dfProfileName.MaxLength = 32767;
            this.dfProfileName.Name = "dfProfileName";
            this.dfProfileName.PasswordChar = '\0';
            this.dfProfileName.PromptText = "Name des Profils";
            this.dfProfileName.ScrollBars = ScrollBars.None;
            this.dfProfileName.SelectedText = "";
            this.dfProfileName.Size = new Size(280, 23);
            this.dfProfileName.TabIndex = 3;
            this.dfProfileName.UseSelectable = true;
            // 
            // lbDMSPath
            // 
            this.lbDMSPath.AutoSize = true;
            this.lbDMSPath.Location = new Point(24, 190);
            this.lbDMSPath.Name = "lbDMSPath";
            this.lbDMSPath.Size = new Size(76, 19);
            this.lbDMSPath.TabIndex = 4;
            this.lbDMSPath.Text = "DMS-Ordner";
            // 
            // dfDMSPath
            // 
            this.dfDMSPath.Lines = new string[0];
            this.dfDMSPath.Location = new Point(140, 189);
            this.dfDMSPath.MaxLength = 32767;
            this.dfDMSPath.Name = "dfDMSPath";
            this.dfDMSPath.PasswordChar = '\0';
            this.dfDMSPath.PromptText = "Speicherort des smallDMS-Archivs";
            this.dfDMSPath.ScrollBars = ScrollBars.None;
            this.dfDMSPath.SelectedText = "";
            this.dfDMSPath.Size = new Size(280, 23);
            this.dfDMSPath.TabIndex = 5;
            this.dfDMSPath.UseSelectable = true;
            // 
            // picOpenPath
            // 
            this.picOpenPath.Cursor = Cursors.Hand;
            this.picOpenPath.Image = Properties.Resources.folder_open;
            this.picOpenPath.Location = new Point(426, 193);
            this.picOpenPath.Name = "picOpenPath";
            this.picOpenPath.Size = new Size(16, 16);
            this.picOpenPath.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picOpenPath.TabIndex = 6;
            this.picOpenPath.TabStop = false;
            this.picOpenPath.MouseClick += new MouseEventHandler(this.picOpenPath_MouseClick);
            // 
            // lbImportPath
            // 
            this.lbImportPath.AutoSize = true;
            this.lbImportPath.Location = new Point(24, 230);
            this.lbImportPath.Name = "lbImportPath";
            this.lbImportPath.Size = new Size(86, 19);
            this.lbImportPath.TabIndex = 7;
            this.lbImportPath.Text = "Import-Ordner";
            // 
            // dfImportPath
            // 
            this.dfImportPath.Lines = new string[0];
            this.dfImportPath.Location = new Point(140, 229);
            this.dfImportPath.MaxLength = 32767;
            this.dfImportPath.Name = "dfImportPath";
            this.dfImportPath.PasswordChar = '\0';
            this.dfImportPath.PromptText = "Verzeichnis für den automatischen Import";
            this.dfImportPath.ScrollBars = ScrollBars.None;
            this.dfImportPath.SelectedText = "";
            this.dfImportPath.Size = new Size(280, 23);
            this.dfImportPath.TabIndex = 8;
            this.dfImportPath.UseSelectable = true;
            // 
            // picImportPath
            // 
            this.picImportPath.Cursor = Cursors.Hand;
            this.picImportPath.Image = Properties.Resources.folder_open;
            this.picImportPath.Location = new Point(426, 233);
            this.picImportPath.Name = "picImportPath";
            this.picImportPath.Size = new Size(16, 16);
            this.picImportPath.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picImportPath.TabIndex = 9;
            this.picImportPath.TabStop = false;
            this.picImportPath.MouseClick += new MouseEventHandler(this.picImportPath_MouseClick);
            // 
            // lbImportAction
            // 
            this.lbImportAction.AutoSize = true;
            this.lbImportAction.Location = new Point(24, 271);
            this.lbImportAction.Name = "lbImportAction";
            this.lbImportAction.Size = new Size(87, 19);
            this.lbImportAction.TabIndex = 10;
            this.lbImportAction.Text = "Import-Aktion";
            // 
            // cmbImportAction
            // 
            this.cmbImportAction.FormattingEnabled = true;
            this.cmbImportAction.ItemHeight = 23;
            this.cmbImportAction.Items.AddRange(new object[] { "Kopieren", "Verschieben" });
            this.cmbImportAction.Location = new Point(140, 268);
            this.cmbImportAction.Name = "cmbImportAction";
            this.cmbImportAction.Size = new Size(280, 29);
            this.cmbImportAction.TabIndex = 11;
            this.cmbImportAction.UseSelectable = true;
            // 
            // pbBack
            // 
            this.pbBack.Location = new Point(242, 507);
            this.pbBack.Name = "pbBack";
            this.pbBack.Size = new Size(121, 23);
            this.pbBack.TabIndex = 1;
            this.pbBack.Text = "Zurück";
            this.pbBack.UseSelectable = true;
            this.pbBack.Visible = false;
            this.pbBack.Click += new EventHandler(this.pbBack_Click);
            // 
            // pbNext
            // 
            this.pbNext.Location = new Point(369, 507);
            this.pbNext.Name = "pbNext";
            this.pbNext.Size = new Size(121, 23);
            this.pbNext.TabIndex = 2;
            this.pbNext.Text = "Weiter";
            this.pbNext.UseSelectable = true;
            this.pbNext.Click += new EventHandler(this.pbNext_Click);
            // 
            // ProfilAssistant
            // 
            this.ClientSize = new Size(510, 550);
            this.Controls.Add(this.pbNext);
            this.Controls.Add(this.pbBack);
            this.Controls.Add(this.panelContent);
            this.MaximizeBox = false;
            this.Name = "ProfilAssistant";
            this.Resizable = false;
            this.ShadowType = MetroFormShadowType.AeroShadow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "smallDMS - Profil-Assistent";
            ((ISupportInitialize)(this.picOpenPath)).EndInit();
            ((ISupportInitialize)(this.picImportPath)).EndInit();
            this.panelProfile.ResumeLayout(false);
            this.panelProfile.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
