/*
 * Drives the log-in, registration and password-recovery forms against the locally started account
 * server and checks the program's resulting state. Each test gets a new local database and a
 * dialog answerer, and the server is started once for the run. LogIn fills the form, calls the
 * click handler directly and pumps messages until the button is enabled again and no update screen
 * is open, which marks the end of one log-in. Dispose closes forms and resets the saved settings
 * and the static log-in state, so one test's account, licence and edition do not carry over to the
 * next.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using jInternetCommunication;
using sdmsV2;
using Xunit;
using Settings = sdmsV2.Properties.Settings;

namespace Tests
{
    /// <summary>
    /// Registration, log-in with the choice of profile, offline log-in and password recovery,
    /// driven through the program's forms against the account server stand-in.
    /// </summary>
    public class LoginTests : IDisposable
    {
        private const string Password = "Geheim1";
        private readonly TestDatabase Db = new TestDatabase(false);
        private readonly Dialogs Dialogs = new Dialogs();

        public LoginTests()
        {
            AccountServerProcess.Start();
        }

        public void Dispose()
        {
            Dialogs.Dispose();
            Db.Dispose();
            // Save writes the cleared values out, so they do not stay in the stored user settings.
            Settings.Default.AccountEmail = Settings.Default.UserPwdData = string.Empty;
            Settings.Default.HasLicense = false;
            Settings.Default.UserGroupIdent = 0;
            Settings.Default.Save();
            GeneralSetup.UserVersion = smallDMSVersion.Community;
            GeneralSetup.HasLicense = GeneralSetup.OfflineMode = false;
            GeneralSetup.RemainingDays = 0;
            cUserData.Ident = 0;
            cUserData.Token = null;
        }

        private static void Set(Form p_Form, string p_Field, string p_Text)
        {
            // Sets the control's text directly, the way typing would leave it.
            FormDriver.Field<Control>(p_Form, p_Field).Text = p_Text;
        }

        private static frmMainWindow MainWindow
        {
            // Only a visible main window counts, so a hidden or closed one yields null.
            get { return Application.OpenForms.OfType<frmMainWindow>().FirstOrDefault(f => f.Visible); }
        }

        /// <summary>
        /// Fills the log-in form, clicks "Anmelden" and waits until the log-in has run through.
        /// </summary>
        private static frmLogInV2 LogIn(string p_Email, string p_Password, frmLogInV2 p_Form = null)
        {
            frmLogInV2 login = p_Form ?? new frmLogInV2();
            login.Show();
            Set(login, "dfEmail", p_Email);
            Set(login, "dfPassword", p_Password);
            // The handler is called directly with a null sender. It disables the button at once,
            // which the next line checks, and the button is enabled again when the log-in is over.
            FormDriver.Invoke(login, "pbLogIn_Click", null, EventArgs.Empty);
            Control button = FormDriver.Field<Control>(login, "pbLogIn");
            Assert.False(button.Enabled);
            // Also waiting for the update screen to close covers a log-in that first brings the
            // database up to date.
            Assert.True(Dialogs.WaitFor(() => button.Enabled && !Application.OpenForms.OfType<frmUpdateScreen>().Any()));
            return login;
        }

        private static void CloseForms()
        {
            // Only forms from the program's own namespace are closed.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace == "sdmsV2").ToList())
                form.Close();
        }

        /// <summary>
        /// Saves a profile on the Db's archive for the account, with the request frmSettings sends.
        /// </summary>
        private void SaveProfile(string p_Email, string p_Name)
        {
            // Logs in directly to get the user ident and token that the settings request needs,
            // and stores them in cUserData, where the program's later requests read them.
            cLogInResponse login = WebCommunication.UserLogin(p_Email, Password, "2.0.6.5");
            cUserData.Ident = login.UserIdent;
            cUserData.Token = login.Token;
            // The profile points at this test's archive and import folders, with the local
            // database, action 0 and no subfolders.
            string json = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(new { p_Ident = 0, p_UserIdent = login.UserIdent, p_Token = login.Token, p_ProfileName = p_Name, p_DMSPath = Db.DmsPath, p_ImportPath = Db.Profile.ImportPath, p_ImportAction = 0, p_UseMySQL = 0, p_IncludeSubfolder = 0 });
            // The raw reply has to carry status 2912 for the profile to count as saved.
            Assert.Contains("\"Status\":2912", WebCommunicator.SendPostWebRequest(AccountServerProcess.GeneralSetup_GetWebSource("userSettingsSet.php"), json));
        }

        [Fact]
        public void RegisterRefusesIncompleteInputThenRegistersAndActivates()
        {
            // A random address keeps each run's account apart in the server's shared data folder.
            string email = Guid.NewGuid().ToString("N").Substring(0, 10) + "@test.example";
            frmRegister register = new frmRegister();
            register.Show();
            Set(register, "dfLastName", "Muster");
            Set(register, "dfEmail", email);
            Set(register, "dfPassword", Password);
            Set(register, "dfPasswordRepeat", Password);
            // The first submit lacks the first name and the second has a repeat that does not
            // match. Each shows a message box, and no activation mail file is written.
            FormDriver.Invoke(register, "pbAccountSubmit_Click", null, EventArgs.Empty);
            Set(register, "dfFirstname", "Erika");
            Set(register, "dfPasswordRepeat", "Geheim2");
            FormDriver.Invoke(register, "pbAccountSubmit_Click", null, EventArgs.Empty);
            // Messages are noted as "caption: text", so splitting at the colon leaves only the
            // captions.
            Assert.Equal(new[] { "Unvollständige Informationen!", "Passwort-Validierung nicht korrekt!" }, Dialogs.Messages.Select(m => m.Split(':')[0]));
            Assert.False(File.Exists(Path.Combine(AccountServerProcess.DataFolder, "mail", email + ".activation.txt")));

            Set(register, "dfPasswordRepeat", Password);
            FormDriver.Invoke(register, "pbAccountSubmit_Click", null, EventArgs.Empty);
            // A complete submit switches to the second tab, with the address filled in for
            // activation.
            Assert.Equal(1, FormDriver.Field<TabControl>(register, "tabRegister").SelectedIndex);
            Assert.Equal(email, FormDriver.Field<Control>(register, "dfActivationEmail").Text);
            Set(register, "dfActivationKey", AccountServerProcess.MailedCode(email, "activation"));
            FormDriver.Invoke(register, "pbSubmitActivation_Click", null, EventArgs.Empty);

            // A successful activation closes and disposes the form.
            Assert.True(register.IsDisposed);
            Assert.StartsWith("Registrierung abgeschlossen: ", Dialogs.Messages.Last());
            // IsActive is read through the user data request, which needs the ident and token from
            // a log-in.
            cLogInResponse login = WebCommunication.UserLogin(email, Password, "2.0.6.5");
            cUserData.Ident = login.UserIdent;
            cUserData.Token = login.Token;
            Assert.Equal(1, WebCommunication.UserDataGet("2.0.6.5").IsActive);
        }

        [Fact]
        public void LogInWithTheRightPasswordOpensTheMainWindowOnTheSavedProfile()
        {
            string email = AccountServerProcess.NewAccount(Password);
            SaveProfile(email, "Büro");
            // The local database file and DMSPath are removed, so the checks below show that the
            // log-in takes the path from the saved profile and creates the database there.
            File.Delete(Db.DmsPath + "sdmsV2.sdf");
            Settings.Default.DMSPath = string.Empty;

            frmLogInV2 login = LogIn(email, Password);

            Assert.NotNull(MainWindow);
            Assert.False(login.Visible);
            Assert.Equal("Büro", LittleHelper.CurrentProfile.ProfileName);
            Assert.Equal(Db.DmsPath, Settings.Default.DMSPath);
            Assert.True(File.Exists(Db.DmsPath + "sdmsV2.sdf"));
            Assert.Equal(email, Settings.Default.AccountEmail);
            // Only the hash of the password is kept in the settings.
            Assert.Equal(LittleHelper.GenerateMySQLHash(Password), Settings.Default.UserPwdData);
            // Without a licence the edition stays Community.
            Assert.Equal(smallDMSVersion.Community, GeneralSetup.UserVersion);
            Assert.Empty(Dialogs.Messages);
        }

        [Fact]
        public void LogInShowsAWrongPasswordAndSendsAnInactiveAccountToActivation()
        {
            string email = AccountServerProcess.NewAccount(Password);
            // A wrong password keeps the log-in form, shows the error label and opens no main
            // window.
            frmLogInV2 login = LogIn(email, "Falsch");
            Assert.True(FormDriver.Field<Control>(login, "lbLoginError").Visible);
            Assert.Equal("Benutzername/Passwort sind nicht korrekt", FormDriver.Field<Control>(login, "lbLoginError").Text);
            Assert.Null(MainWindow);

            string inactive = "neu" + email;
            // This account is registered but never activated.
            WebCommunicator.DefaultWebRequest(AccountServerProcess.GeneralSetup_GetWebSource("register.php"), new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(new RegisterJson(0, "Erika", "Muster", inactive, Password, 0)));
            int tab = -1;
            string activationEmail = null;
            // The handler records the tab and the address shown by the registration form that the
            // log-in opens, then closes that form.
            Dialogs.On<frmRegister>(f => { tab = FormDriver.Field<TabControl>(f, "tabRegister").SelectedIndex; activationEmail = FormDriver.Field<Control>(f, "dfActivationEmail").Text; f.Close(); });
            // The same log-in form is reused; LogIn shows it again.
            LogIn(inactive, Password, login);

            Assert.Equal(1, tab);
            Assert.Equal(inactive, activationEmail);
            Assert.StartsWith("Account-Aktivierung ausstehend: ", Dialogs.Messages.Single());
            Assert.Null(MainWindow);

            // The network goes away between the log-in's requests: the error is shown and the
            // user can log in again.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // The proxy is swapped for one that cannot connect as soon as the log-in saves
            // settings, so the requests before that save succeed and the ones after it fail.
            System.Configuration.SettingsSavingEventHandler offline = (s, e) => WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            Settings.Default.SettingsSaving += offline;
            try
            {
                LogIn(email, Password, login);
            }
            finally
            {
                // Unhooked and restored in finally, so a failed assertion cannot leave the network
                // cut for later tests.
                Settings.Default.SettingsSaving -= offline;
                WebRequest.DefaultWebProxy = proxy;
            }
            // The error shows up as a message box captioned with the handler's name, and the
            // spinner is hidden again.
            Assert.StartsWith("pbLogIn_Click: ", Dialogs.Messages.Last());
            Assert.False(FormDriver.Field<Control>(login, "spinnerLoading").Visible);
            Assert.Null(MainWindow);
        }

        [Fact]
        public void ProfileIsChosenByCountDefaultAndEdition()
        {
            string email = AccountServerProcess.NewAccount(Password);
            bool settingsShown = false;
            // An account with no profile makes the log-in open the settings form.
            Dialogs.On<frmSettings>(f => { settingsShown = true; f.Close(); });
            LogIn(email, Password);
            Assert.True(settingsShown);
            CloseForms();

            SaveProfile(email, "A");
            SaveProfile(email, "B");
            long b = WebCommunication.UserSettingsGet().UserSettingsData.Single(p => p.ProfileName == "B").Ident;
            // The second argument 0 makes B the default, and 1 below takes that away again, as the
            // profiles chosen by the next log-ins show.
            WebCommunication.UserSettingsDefaultToggle(b, 0);
            LogIn(email, Password);
            Assert.Equal("B", LittleHelper.CurrentProfile.ProfileName);
            Assert.NotNull(MainWindow);
            CloseForms();

            // Without a default the Community edition takes the first profile ...
            WebCommunication.UserSettingsDefaultToggle(b, 1);
            LogIn(email, Password);
            // Without a default, the first saved profile, A, is taken.
            Assert.Equal("A", LittleHelper.CurrentProfile.ProfileName);
            CloseForms();

            // ... and a licensed user picks one in the profile manager. The server never grants a
            // licence: the edition is set when the log-in saves the licence data.
            System.Configuration.SettingsSavingEventHandler licensed = (s, e) => GeneralSetup.UserVersion = smallDMSVersion.Professional;
            // Removed in finally, since it would otherwise switch the edition on every later
            // settings save.
            Settings.Default.SettingsSaving += licensed;
            int listed = 0;
            // The handler waits until the grid lists both profiles and then closes the manager
            // without a choice; listed keeps the last row count it saw.
            Dialogs.On<frmProfileManagerV2>(f => { Dialogs.WaitFor(() => (listed = FormDriver.Field<DataGridView>(f, "gridData").Rows.Count) == 2); f.Close(); });
            try
            {
                // Cleared so that a profile left over from the previous log-in does not count as
                // chosen.
                LittleHelper.CurrentProfile = null;
                LogIn(email, Password);
                Assert.Equal(2, listed);
                // Closing the manager without a choice leaves no profile and shows no message.
                Assert.Null(LittleHelper.CurrentProfile);
                Assert.Empty(Dialogs.Messages);
                CloseForms();

                // With no profile chosen and none kept from before, the log-in window comes back.
                Settings.Default.DMSPath = string.Empty;
                // With DMSPath also cleared there is nothing to fall back on, so a message is
                // shown and the log-in form stays visible.
                frmLogInV2 login = LogIn(email, Password);
                Assert.True(login.Visible);
                Assert.StartsWith("Unvollständige Einstellungen: ", Dialogs.Messages.Single());
            }
            finally
            {
                Settings.Default.SettingsSaving -= licensed;
            }
        }

        [Fact]
        public void OfflineLogInNeedsTheLicenceAndTheSavedPassword()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // With a proxy that cannot connect, every request to the server fails.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                Settings.Default.HasLicense = false;
                // Without a stored licence the offline log-in is refused with a message.
                frmLogInV2 login = LogIn("offline@test.example", Password);
                Assert.StartsWith("Anmeldeserver nicht verfügbar: ", Dialogs.Messages.Single());

                Settings.Default.HasLicense = true;
                Settings.Default.UserGroupIdent = (int)smallDMSVersion.Professional;
                // The offline check compares the typed password with this stored hash and takes
                // the edition from the stored group ident. DMSPath and the profile are cleared so
                // the checks below show the offline log-in setting them from the test database.
                Settings.Default.UserPwdData = LittleHelper.GenerateMySQLHash(Password);
                Settings.Default.DMSPath = string.Empty;
                LittleHelper.CurrentProfile = null;
                // A wrong password offline shows its own error text, opens no window and leaves
                // OfflineMode off.
                LogIn("offline@test.example", "Falsch", login);
                Assert.Equal("Benutzername/Password sind nicht korrekt (Offline-Mode)", FormDriver.Field<Control>(login, "lbLoginError").Text);
                Assert.Null(MainWindow);
                Assert.False(GeneralSetup.OfflineMode);

                LogIn("offline@test.example", Password, login);
                Assert.NotNull(MainWindow);
                Assert.True(GeneralSetup.OfflineMode);
                Assert.Equal(smallDMSVersion.Professional, GeneralSetup.UserVersion);
                Assert.Equal(Db.DmsPath, LittleHelper.CurrentProfile.DMSPath);
                Assert.Equal(Db.DmsPath, Settings.Default.DMSPath);
                // Only the first refusal produced a message box.
                Assert.Single(Dialogs.Messages);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void PasswordRecoverySetsTheNewPasswordWithTheMailedCode()
        {
            string email = AccountServerProcess.NewAccount(Password);
            frmPasswordRecovery recovery = new frmPasswordRecovery(email);
            recovery.Show();
            FormDriver.Invoke(recovery, "pbRequestCode_Click", null, EventArgs.Empty);
            // The code request shows a message once the server has answered; WaitFor pumps
            // messages until it is noted.
            Assert.True(Dialogs.WaitFor(() => Dialogs.Messages.Count == 1));
            Set(recovery, "dfValidationCode", "FALSCH");
            FormDriver.Invoke(recovery, "pbCheckCode_Click", null, EventArgs.Empty);
            // A wrong code shows a second message and keeps the password panel hidden.
            Assert.True(Dialogs.WaitFor(() => Dialogs.Messages.Count == 2));
            Assert.False(FormDriver.Field<Control>(recovery, "panelUserPassword").Visible);

            // The right code is read from the mail file of kind "validation".
            Set(recovery, "dfValidationCode", AccountServerProcess.MailedCode(email, "validation"));
            FormDriver.Invoke(recovery, "pbCheckCode_Click", null, EventArgs.Empty);
            Assert.True(Dialogs.WaitFor(() => FormDriver.Field<Control>(recovery, "panelUserPassword").Visible));
            Set(recovery, "dfPassword", "Neu123");
            Set(recovery, "dfPasswordValidate", "Neu123");
            FormDriver.Invoke(recovery, "pbSetPassword_Click", null, EventArgs.Empty);
            // Setting the new password closes and disposes the form.
            Assert.True(Dialogs.WaitFor(() => recovery.IsDisposed));

            Assert.Equal(new[] { "Validierungs-Code verschickt", "Benutzer validierung nicht erfolgreich!", "Kennwort geändert" }, Dialogs.Messages.Select(m => m.Split(':')[0]));
            // The new password now gets status 2912 and the old one no longer does.
            Assert.Equal(2912, WebCommunication.UserLogin(email, "Neu123", "2.0.6.5").Status);
            Assert.NotEqual(2912, WebCommunication.UserLogin(email, Password, "2.0.6.5").Status);
        }
    }
}
