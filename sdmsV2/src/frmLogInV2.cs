/*
 * Signs a user in, either online through WebCommunication or offline by comparing a hash of the
 * typed password with the one kept in Properties.Settings. The offline path is taken only when
 * LittleHelper.CheckForInternetConnection returns false, and it is allowed only when the
 * HasLicense setting is set. After an online login, LogIn fills GeneralSetup (user version,
 * license, trial days) and cUserData (ident, token), saves license data, and picks a settings
 * profile to load. It then checks the DMS path and the database, and opens the update screen or
 * the main window. This form hides itself while those windows run and closes when the main window
 * closes. LoginInProgress brackets the work so that every exit path restores the button.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace sdmsV2
{
    using System.Threading.Tasks;

    public partial class frmLogInV2 : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// InitializeComponent must run first because it creates lbVersion; the designer's fixed
        /// version text is then replaced by the assembly's ProductVersion.
        /// </summary>
        public frmLogInV2()
        {
            InitializeComponent();
            this.lbVersion.Text = ProductVersion;
        }

        /// <summary>
        /// The email is saved only after a successful online login, so after that the field is
        /// prefilled and focus jumps to the password. A null or empty setting leaves both fields
        /// blank.
        /// </summary>
        private void frmLogInV2_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Properties.Settings.Default.AccountEmail))
            {
                this.dfEmail.Text = Properties.Settings.Default.AccountEmail;
                this.dfPassword.Focus();
                this.dfPassword.Select();
            }
        }

        /// <summary>
        /// Wired to the Enter event of both text boxes, so the error label disappears as soon as
        /// the user returns to either field.
        /// </summary>
        private void LogInEnter(object sender, EventArgs e)
        {
            if (this.lbLoginError.Visible) this.lbLoginError.Visible = false;
        }

        /// <summary>
        /// The button is also the form's AcceptButton, so pressing Enter in the form leads here
        /// too.
        /// </summary>
        private void pbLogIn_Click(object sender, EventArgs e)
        {
            LogIn();
        }

        /// <summary>
        /// While true, the spinner is visible and the button is disabled, which blocks a second
        /// LogIn during the awaits. Every path out of LogIn must pass false again, or the button
        /// stays disabled.
        /// </summary>
        private void LoginInProgress(bool inProgress)
        {
            if(inProgress)
            {
                this.spinnerLoading.Visible = true;
                this.pbLogIn.Text = "Anmeldung läuft...";
                this.pbLogIn.Enabled = false;
            }
            else
            {
                this.spinnerLoading.Visible = false;
                this.pbLogIn.Text = "Anmelden";
                this.pbLogIn.Enabled = true;
            }
        }

        /// <summary>
        /// Being async void, nothing outside can observe its exceptions, so the catch block below
        /// is the only place errors surface and the UI is restored.
        /// </summary>
        private async void LogIn()
        {
            try
            {
                // If either field is empty, nothing happens at all: no message, and the button
                // state is left unchanged.
                if (!string.IsNullOrEmpty(this.dfEmail.Text) && !string.IsNullOrEmpty(this.dfPassword.Text))
                {
                    LoginInProgress(true);

                    // The connectivity check runs on the thread pool so the spinner keeps
                    // animating. A false result takes the offline branch and returns without
                    // contacting the login server.
                    if(!await Task.Run(() => { return LittleHelper.CheckForInternetConnection(); }))
                    {
                        // Without the stored license flag, offline use is refused and only a
                        // warning is shown.
                        if(!Properties.Settings.Default.HasLicense)
                        {
                            MessageBox.Show("Der Anmeldeserver kann im Moment nicht erreicht werden. Bitte überprüfen Sie Ihre Internetverbindung.\n\nUm auch ohne eine Internet-Verbindung smallDMS nutzen zu können benötigen Sie die smallDMS Professional Edition", "Anmeldeserver nicht verfügbar", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // Only the password is checked offline, against the stored
                            // UserPwdData. The online path passes loginResult.Password to
                            // LicenseDataSave further down.
                            if((LittleHelper.GenerateMySQLHash(this.dfPassword.Text) == Properties.Settings.Default.UserPwdData))
                            {
                                // User group and license come from the values the settings kept,
                                // and OfflineMode marks the session as not backed by the server.
                                GeneralSetup.UserVersion = (smallDMSVersion)Properties.Settings.Default.UserGroupIdent;
                                GeneralSetup.HasLicense = Properties.Settings.Default.HasLicense;
                                GeneralSetup.OfflineMode = true;

                                LittleHelper.LoadProfileOffline();

                                frmMainWindow mainWindow = new frmMainWindow();
                                mainWindow.FormClosed += new FormClosedEventHandler(mainWindow_FormClosed);
                                // The login form is hidden, not closed; mainWindow_FormClosed
                                // closes it later.
                                this.Hide();
                                mainWindow.Show();
                            }
                            else
                            {
                                // On a mismatch the password is cleared and focused, and the error
                                // is shown until the user types or re-enters a field.
                                this.lbLoginError.Text = "Benutzername/Password sind nicht korrekt (Offline-Mode)";
                                this.dfPassword.Text = string.Empty;
                                this.dfPassword.Focus();
                                this.lbLoginError.Visible = true;
                            }
                        }

                        // Needed here because the return skips the reset at the end of the online
                        // path.
                        LoginInProgress(false);

                        return;
                    }

                    cLogInResponse loginResult = await Task.Run(() => { return WebCommunication.UserLogin(this.dfEmail.Text, dfPassword.Text, ProductVersion); });

                    // Only status 2912 together with a positive user ident leads on; anything else
                    // shows the server's message in the error label.
                    if (loginResult.Status == 2912 && loginResult.UserIdent > 0)
                    {
                        Properties.Settings.Default.AccountEmail = this.dfEmail.Text;
                        Properties.Settings.Default.Save();

                        // The ident and token are stored in cUserData before the following calls,
                        // none of which take credentials as arguments.
                        cUserData.Ident = loginResult.UserIdent;
                        cUserData.Token = loginResult.Token;

                        cUserResponse userData = await Task.Run(() => { return WebCommunication.UserDataGet(ProductVersion); });

                        if (userData.Status == 2912)
                        {
                            // An inactive account gets a warning and the registration form with
                            // its email. The login then ends here with the form still open.
                            if (userData.IsActive == 0)
                            {
                                MessageBox.Show("Ihr Account ist noch nicht aktiviert!\n\nBitte aktivieren Sie Ihren Account bevor Sie diesen nutzen können.", "Account-Aktivierung ausstehend", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                frmRegister myRegister = new frmRegister(userData.EmailAddress);
                                myRegister.ShowDialog();
                            }
                            else
                            {
                                // Example: with no license, DaysForTesting 30 and UsageDays 12
                                // keep the server's user group and set RemainingDays to 18.
                                // UsageDays of 30 or more drops to Community with 0 days.
                                if(userData.License == 1)
                                {
                                    GeneralSetup.UserVersion = (smallDMSVersion)userData.UserGroupIdent;
                                    GeneralSetup.HasLicense = true;
                                }
                                else
                                {
                                    GeneralSetup.HasLicense = false;
                                    if (userData.UsageDays < userData.DaysForTesting)
                                    {
                                        GeneralSetup.UserVersion = (smallDMSVersion)userData.UserGroupIdent;
                                        GeneralSetup.RemainingDays = (userData.DaysForTesting - userData.UsageDays);
                                    }
                                    else
                                    {
                                        GeneralSetup.UserVersion = smallDMSVersion.Community;
                                        GeneralSetup.RemainingDays = 0;
                                    }
                                }

                                // Persists the version, license flag and login password value that
                                // the offline branch later reads back from the settings.
                                LittleHelper.LicenseDataSave((int)GeneralSetup.UserVersion, GeneralSetup.HasLicense, loginResult.Password);

                                cUserSettingsResponse userSettings = await Task.Run(() => { return WebCommunication.UserSettingsGet(); });
                                // A failed settings fetch shows an error and leaves the user on
                                // the login form; no window is opened.
                                if (userSettings.Status != 2912)
                                {
                                    MessageBox.Show("Es hat einen Fehler beim Auslesen der Benutzerdetails gegeben. Sollte das Problem dauerhaft bestehen bleiben, so wenden Sie sich bitte an den Support.", "Fehler beim Auslesen der Benutzereinstellungen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    // With no profiles, the settings form opens modally with null
                                    // so that one can be created.
                                    if (userSettings.UserSettingsData.Count <= 0)
                                    {
                                        // No profile exists -> open the settings to create one
                                        frmSettings mySettings = new frmSettings(null);
                                        mySettings.ShowDialog();
                                    }
                                    else
                                    {
                                        // Load the profile in Community mode or redirect to the profile manager if no auto-login profile exists
                                        bool ProfileLoaded = false;

                                        // A single profile is loaded whatever its AutoLogin value.
                                        if(userSettings.UserSettingsData.Count == 1)
                                        {
                                            ProfileLoaded = LittleHelper.UserDataInit(userSettings.UserSettingsData[0]);
                                        }
                                        else
                                        {
                                            // Find returns the first profile with AutoLogin 1, or
                                            // null when none has it.
                                            cUserSettingsData autoLoad = userSettings.UserSettingsData.Find((d) => d.AutoLogin == 1);

                                            // Community users always get a profile, falling back
                                            // to the first one. Other versions without an
                                            // auto-login profile go to the profile manager, with
                                            // this form hidden only while that dialog is open.
                                            if (GeneralSetup.UserVersion == smallDMSVersion.Community)
                                            {
                                                if (autoLoad == null) autoLoad = userSettings.UserSettingsData[0];
                                                ProfileLoaded = LittleHelper.UserDataInit(autoLoad);
                                            }
                                            else
                                            {
                                                if (autoLoad != null)
                                                {
                                                    ProfileLoaded = LittleHelper.UserDataInit(autoLoad);
                                                }
                                                else
                                                {
                                                    frmProfileManagerV2 myProfileManager = new frmProfileManagerV2();
                                                    this.Hide();
                                                    myProfileManager.ShowDialog();
                                                    this.Show();
                                                }
                                            }
                                        }
                                    }

                                    // Checked after whichever profile branch ran; an empty DMS
                                    // path stops the login with a warning.
                                    if (String.IsNullOrEmpty(Properties.Settings.Default.DMSPath))
                                    {
                                        MessageBox.Show("Sie müssen zunächst die Einstellungen vervollständigen, bevor Sie die Software einsetzten können.", "Unvollständige Einstellungen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                    else
                                    {
                                        // If the database is unreachable, the UI is reset and the
                                        // settings form opens non-modally for the current profile,
                                        // so the login form stays usable.
                                        if (!DataProvider.CheckDBConnection())
                                        {
                                            MessageBox.Show("Es kann keine Verbindung zu der Datenbank hergestellt werden. Bitte überprüfen/korrigieren Sie die Einstellungen, bevor Sie die Anwendung starten können.", "Keine Datenbankverbindung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            LoginInProgress(false);
                                            frmSettings tmpSettings = new frmSettings(LittleHelper.CurrentProfile);
                                            tmpSettings.Show();
                                        }
                                        else
                                        {
                                            // When an update is needed, the main window is opened
                                            // later by updateScreen_FormClosed instead of here.
                                            frmUpdateScreen myUpdate = new frmUpdateScreen();
                                            if (myUpdate.NeedUpdate())
                                            {
                                                this.Hide();
                                                myUpdate.FormClosed += new FormClosedEventHandler(updateScreen_FormClosed);
                                                myUpdate.Show();
                                                myUpdate.StartUpdate();
                                            }
                                            else
                                            {
                                                frmMainWindow mainWindow = new frmMainWindow();
                                                mainWindow.FormClosed += new FormClosedEventHandler(mainWindow_FormClosed);
                                                this.Hide();
                                                mainWindow.Show();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The server's message text is used as is for a failed user-data
                            // request.
                            MessageBox.Show(userData.Message, "Benutzerermittlung fehlgeschlagen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        this.lbLoginError.Text = loginResult.Message;
                        this.dfPassword.Text = string.Empty;
                        this.dfPassword.Focus();
                        this.lbLoginError.Visible = true;
                    }
                    LoginInProgress(false);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the checks, the web calls or the opened forms ends here, and
                // the button is re-enabled.
                MessageBox.Show(ex.Message, "pbLogIn_Click", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LoginInProgress(false);
            }
        }

        /// <summary>
        /// Leads to the same main-window start as the direct path, once the update screen closes
        /// for any reason.
        /// </summary>
        void updateScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmMainWindow mainWindow = new frmMainWindow();
            mainWindow.FormClosed += new FormClosedEventHandler(mainWindow_FormClosed);
            this.Hide();
            mainWindow.Show();
        }

        /// <summary>
        /// Closing the main window also closes the hidden login form.
        /// </summary>
        void mainWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The designer places this button at a negative X, so it is not visible, but as the
        /// CancelButton it still receives Escape.
        /// </summary>
        private void pbAbort_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens registration without a prefilled email, unlike the inactive-account path.
        /// </summary>
        private void lbCreateAccount_Click(object sender, EventArgs e)
        {
            frmRegister myRegister = new frmRegister();
            myRegister.ShowDialog();
        }

        /// <summary>
        /// Any key pressed in the password box hides a shown error label.
        /// </summary>
        private void dfPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.lbLoginError.Visible) this.lbLoginError.Visible = false;
        }

        /// <summary>
        /// Passes the current email text, which may be empty, to the recovery form.
        /// </summary>
        private void lbLostPassword_Click(object sender, EventArgs e)
        {
            frmPasswordRecovery myRecovery = new frmPasswordRecovery(this.dfEmail.Text);
            myRecovery.ShowDialog();
        }
    }
}
