/*
 * Tests drive the profile forms headlessly: they fill named controls through FormDriver, call
 * click handlers by name, and read results from the forms, from static settings, from the account
 * server and from a per-test MySQL database. V2 tests log in to a fresh account first and save
 * profiles through frmSettings or frmProfileManagerV2. V1 tests write or create .sdmsProf XML
 * files in GeneralSetup.LocalPath and work through ProfilManager and ProfilAssistant. Dialogs
 * records message boxes and runs handlers for forms shown modally. Dispose waits for the V1
 * version checks, drops the database, deletes the profile files and resets every static the tests
 * change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using MySql.Data.MySqlClient;
using sdmsV2;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Profiles: frmSettings and frmProfileManagerV2 with the account server stand-in, and the V1
    /// profile files of ProfilManager, ProfilAssistant (with its database page) and frmProfileImport.
    /// </summary>
    public class ProfileTests : IDisposable
    {
        /// <summary>
        /// Used to encrypt passwords in V1 files and to decrypt stored passwords; the round-trip
        /// asserts pass only if the program encrypts with this same key.
        /// </summary>
        private const string Key = "ENCRYPTION_KEY_PLACEHOLDER";
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "sdmsprofile_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Twelve hex characters after the prefix give each test its own database name, which
        /// Dispose drops.
        /// </summary>
        private readonly string Database = "sdmsprofile_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string Dms, Import;
        private readonly Dialogs dialogs = new Dialogs();
        /// <summary>
        /// Every shown V1 manager is recorded so that Dispose can wait for its background version
        /// check.
        /// </summary>
        private readonly List<ProfilManager> v1Managers = new List<ProfilManager>();
        private static sdmsV2.Properties.Settings Settings { get { return sdmsV2.Properties.Settings.Default; } }

        public ProfileTests()
        {
            // Also the update server that every ProfilManager asks at once.
            AccountServerProcess.Start();
            // Both folders must exist, because saving refuses profiles whose folders are missing.
            Dms = Path.Combine(Folder, "dms");
            Import = Path.Combine(Folder, "import");
            Directory.CreateDirectory(Dms);
            Directory.CreateDirectory(Import);
        }

        public void Dispose()
        {
            // A version check cut off by the end of the run would report its error on a form.
            foreach (ProfilManager manager in v1Managers)
                Dialogs.WaitFor(() => !F<System.ComponentModel.BackgroundWorker>(manager, "onlineVersionCheck").IsBusy);
            // Disposed only after the waits, so that messages from finishing checks are still
            // handled.
            dialogs.Dispose();
            using (MySqlConnection connection = new MySqlConnection(TestDatabase.ServerConnectionString))
            {
                connection.Open();
                // The name contains only the prefix, hex digits and an underscore, so backtick
                // quoting is enough; IF EXISTS covers tests that never created it.
                new MySqlCommand(string.Format("DROP DATABASE IF EXISTS `{0}`", Database), connection).ExecuteNonQuery();
            }
            // Profile files live in the shared LocalPath, not under Folder, so they would
            // otherwise leak into later tests.
            if (Directory.Exists(GeneralSetup.LocalPath))
                foreach (string file in Directory.GetFiles(GeneralSetup.LocalPath, "*.sdmsProf"))
                    File.Delete(file);
            Directory.Delete(Folder, true);
            // Clearing the login, the current profile and the settings lets the next test start
            // logged out, with local storage and Copy as the import action.
            cUserData.Ident = 0;
            cUserData.Token = null;
            LittleHelper.CurrentProfile = null;
            Settings.DMSPath = string.Empty;
            Settings.UseMySQL = 0;
            Settings.ImportAction = (int)ImportProcess.Copy;
            GeneralSetup.UpdateLink = string.Empty;
            profileAssistentSettings.UseDatabase = false;
            profileAssistentSettings.MysqlServer = profileAssistentSettings.MysqlDatabase = string.Empty;
            profileAssistentSettings.MysqlUsername = profileAssistentSettings.MysqlPassword = string.Empty;
        }

        private static T F<T>(object p_Form, string p_Field)
        {
            return FormDriver.Field<T>(p_Form, p_Field);
        }

        /// <summary>
        /// Calls the handler as a click would, with a null sender and empty event arguments.
        /// </summary>
        private static void Click(object p_Form, string p_Handler)
        {
            FormDriver.Invoke(p_Form, p_Handler, null, EventArgs.Empty);
        }

        private static void Text(object p_Form, string p_Field, string p_Text)
        {
            F<TextBox>(p_Form, p_Field).Text = p_Text;
        }

        /// <summary>
        /// Logs in a new account as frmLogInV2 does, on the Windows Forms context the program runs
        /// on, so that the forms' awaits come back to the UI thread.
        /// </summary>
        private static void Login()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            string email = AccountServerProcess.NewAccount("Geheim1");
            // The ident and token go into cUserData statics, which the later account calls in the
            // tests run without arguments after; Dispose clears them.
            cLogInResponse login = WebCommunication.UserLogin(email, "Geheim1", Application.ProductVersion);
            cUserData.Ident = login.UserIdent;
            cUserData.Token = login.Token;
        }

        /// <summary>
        /// Database fields are filled even for local profiles; only the checkbox decides whether
        /// they count. A null server sets an empty text box.
        /// </summary>
        private void Fill(frmSettings p_Form, string p_Name, int p_ImportAction, string p_Server = null)
        {
            Text(p_Form, "dfProfileName", p_Name);
            Text(p_Form, "dfDMSPath", Dms);
            Text(p_Form, "dfImportPath", Import);
            F<ComboBox>(p_Form, "cmbImportAction").SelectedIndex = p_ImportAction;
            F<CheckBox>(p_Form, "toggleMySQL").Checked = p_Server != null;
            Text(p_Form, "dfIpAddress", p_Server);
            Text(p_Form, "dfDbName", Database);
            Text(p_Form, "dfUsername", TestDatabase.MySqlUser);
            Text(p_Form, "dfPassword", TestDatabase.MySqlPassword);
        }

        /// <summary>
        /// The form stays shown and undisposed, so callers can read Saved and CurrentSettings after
        /// the save.
        /// </summary>
        private frmSettings SettingsSave(string p_Name, int p_ImportAction, string p_Server = null)
        {
            frmSettings form = new frmSettings();
            form.Show();
            Fill(form, p_Name, p_ImportAction, p_Server);
            Click(form, "pbSave_Click");
            return form;
        }

        /// <summary>
        /// Saves a frmSettings that the program shows modally once the dialog handler has returned,
        /// so that the message boxes of the save are answered; the user closes a refused one.
        /// </summary>
        private static void SaveLater(frmSettings p_Form)
        {
            p_Form.BeginInvoke(new Action(() =>
            {
                Click(p_Form, "pbSave_Click");
                // A refused save leaves the modal form open; closing it lets the waiting
                // ShowDialog return.
                if (!p_Form.Saved)
                    p_Form.Close();
            }));
        }

        /// <summary>
        /// Order: name, DMS path, import path, action index, MySQL flag, server, database, user,
        /// password, matching the asserted arrays.
        /// </summary>
        private static object[] SettingsFields(frmSettings p_Form)
        {
            return new object[] { F<TextBox>(p_Form, "dfProfileName").Text, F<TextBox>(p_Form, "dfDMSPath").Text, F<TextBox>(p_Form, "dfImportPath").Text,
                F<ComboBox>(p_Form, "cmbImportAction").SelectedIndex, F<CheckBox>(p_Form, "toggleMySQL").Checked, F<TextBox>(p_Form, "dfIpAddress").Text,
                F<TextBox>(p_Form, "dfDbName").Text, F<TextBox>(p_Form, "dfUsername").Text, F<TextBox>(p_Form, "dfPassword").Text };
        }

        /// <summary>
        /// A V1 profile file as ProfilAssistant writes it.
        /// </summary>
        private void V1Write(string p_Name, bool p_UseDatabase, ImportProcess p_ImportAction)
        {
            // The password is stored encrypted, as in a real V1 file; UseDatabase decides whether
            // the server fields are shown as a database profile.
            UserProfileSerializer profile = new UserProfileSerializer { Name = p_Name, UseDatabase = p_UseDatabase, MysqlServer = TestDatabase.MySqlServer, MysqlDatabase = Database,
                MysqlUsername = TestDatabase.MySqlUser, MysqlPassword = cCrypto.EncryptStringAES(TestDatabase.MySqlPassword, Key), ImportAction = p_ImportAction, LocalDMSPath = Dms, ImportDirectory = Import };
            Directory.CreateDirectory(GeneralSetup.LocalPath);
            // The name plus ".sdmsProf" is the pattern Dispose deletes.
            using (StreamWriter writer = new StreamWriter(GeneralSetup.LocalPath + p_Name + ".sdmsProf"))
                new XmlSerializer(typeof(UserProfileSerializer)).Serialize(writer, profile);
        }

        private static void Select(DataGridView p_Grid, int p_Row)
        {
            p_Grid.ClearSelection();
            p_Grid.Rows[p_Row].Selected = true;
        }

        private ProfilManager V1ManagerShow()
        {
            ProfilManager manager = new ProfilManager();
            // Registered before Show, because the version check starts when the manager is shown.
            v1Managers.Add(manager);
            manager.Show();
            return manager;
        }

        private static frmProfileManagerV2 ManagerShow(int p_Rows)
        {
            frmProfileManagerV2 manager = new frmProfileManagerV2();
            manager.Show();
            // The grid fills asynchronously, so the test polls for the expected row count instead
            // of reading it at once.
            Assert.True(Dialogs.WaitFor(() => F<DataGridView>(manager, "gridData").Rows.Count == p_Rows));
            return manager;
        }

        private static string[] Rows(ListView p_List)
        {
            // Each item becomes its subitem texts joined by "|", for example
            // "Lokal|Nein|<dms>|<import>"; sorting makes the comparison independent of listing
            // order.
            return p_List.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).OrderBy(r => r).ToArray();
        }

        private static void Select(ListView p_List, string p_Name)
        {
            // Deselects every other item, so exactly the named one is selected.
            foreach (ListViewItem item in p_List.Items)
                item.Selected = item.Text == p_Name;
        }

        /// <summary>
        /// Page 1 of the assistant is filled by the caller; the database page is local or MySQL.
        /// </summary>
        private void AssistantFinish(ProfilAssistant p_Assistant, string p_Server)
        {
            AssistantDatabase(p_Assistant, p_Server, TestDatabase.MySqlPassword);
            // A finished assistant disposes itself; a refused one would still be open.
            Assert.True(p_Assistant.IsDisposed);
        }

        private database AssistantDatabase(ProfilAssistant p_Assistant, string p_Server, string p_Password)
        {
            // The first Next leaves page 1 for the database page; the second Next, after the page
            // is set, finishes. Without a server the page's choice is left as it is.
            Click(p_Assistant, "pbNext_Click");
            database page = F<database>(p_Assistant, "databasePage");
            if (p_Server != null)
            {
                F<RadioButton>(page, "rbMySQL").Checked = true;
                Text(page, "dfMySqlServer", p_Server);
                Text(page, "dfMySqlDatabase", Database);
                Text(page, "dfMySqlUsername", TestDatabase.MySqlUser);
                Text(page, "dfMySqlPassword", p_Password);
            }
            Click(p_Assistant, "pbNext_Click");
            return page;
        }

        private string[] Tables()
        {
            using (MySqlConnection connection = new MySqlConnection(TestDatabase.ServerConnectionString))
            {
                connection.Open();
                // Parameterized lookup in information_schema; an empty result also means the
                // database was never created.
                MySqlCommand command = new MySqlCommand("SELECT table_name FROM information_schema.tables WHERE table_schema = @db", connection);
                command.Parameters.AddWithValue("@db", Database);
                List<string> tables = new List<string>();
                using (MySqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        tables.Add(reader.GetString(0));
                return tables.ToArray();
            }
        }

        [Fact]
        public void SettingsSaveALocalAndAMySqlProfileToTheAccountAndLoadThem()
        {
            Login();

            frmSettings local = SettingsSave("Lokal", 1);
            Assert.True(local.Saved);
            Assert.Same(local.CurrentSettings, LittleHelper.CurrentProfile);
            // The stored DMS path gains a trailing backslash, and local storage gives UseMySQL 0.
            Assert.Equal(new object[] { Dms + "\\", 0, 1 }, new object[] { Settings.DMSPath, Settings.UseMySQL, Settings.ImportAction });
            Assert.True(DataProvider.CheckDBConnection());

            // The database is new, so nothing asks whether to go on with an existing one.
            dialogs.Answer = DialogResult.No;
            frmSettings mysql = SettingsSave("Server", 0, TestDatabase.MySqlServer);
            Assert.True(mysql.Saved);
            Assert.Same(mysql.CurrentSettings, LittleHelper.CurrentProfile);
            Assert.Equal(1, Settings.UseMySQL);
            Assert.True(DataProvider.CheckDBConnection());
            // A new database is created with the current schema version and its tables.
            Assert.Equal(frmUpdateScreen.CurrentDBVersion, DataProvider.GetDBVersion());
            Assert.Contains("tblDocument", Tables());

            // Profiles come back in the order they were saved, with the MySQL password encrypted
            // under Key.
            List<cUserSettingsData> saved = WebCommunication.UserSettingsGet().UserSettingsData;
            Assert.Equal(new[] { "Lokal", "Server" }, saved.Select(p => p.ProfileName));
            Assert.Equal(new object[] { local.CurrentSettings.Ident, Dms + "\\", Import + "\\", 1, 0, 0 },
                new object[] { saved[0].Ident, saved[0].DMSPath, saved[0].ImportPath, saved[0].ImportAction, saved[0].UseMySQL, saved[0].IncludeSubfolder });
            Assert.Equal(new object[] { mysql.CurrentSettings.Ident, 1, TestDatabase.MySqlServer, Database, TestDatabase.MySqlUser },
                new object[] { saved[1].Ident, saved[1].UseMySQL, saved[1].Server, saved[1].Database, saved[1].Username });
            Assert.NotEqual(TestDatabase.MySqlPassword, saved[1].Password);
            Assert.Equal(TestDatabase.MySqlPassword, cCrypto.DecryptStringAES(saved[1].Password, Key));
        }

        [Fact]
        public void SettingsRefuseMissingFoldersAndEmptyFields()
        {
            Login();

            // The finalizer loop below runs several rounds so that objects finalized late are also
            // collected.
            Assert.False(RefusedSettingsDialog());
            // The closed dialog and the message boxes it owned are not disposed; their finalizers
            // must not end the program.
            for (int i = 0; i < 5; i++)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            // Messages have the form "title: text"; all four refusals carry the same title.
            Assert.Equal(Enumerable.Repeat("Unvollständige Eingabe", 4), dialogs.Messages.Select(m => m.Split(':')[0]));
            // No refusal may leave anything behind locally, on the account or in the database.
            Assert.Null(LittleHelper.CurrentProfile);
            Assert.Empty(WebCommunication.UserSettingsGet().UserSettingsData);
            Assert.Empty(Tables());
        }

        /// <summary>
        /// frmSettings shown as a dialog, as frmLogInV2 shows it, refusing four incomplete inputs.
        /// </summary>
        private bool RefusedSettingsDialog()
        {
            frmSettings form = new frmSettings();
            // Queued from Load so the steps run inside the modal loop, as the dialog does for a
            // user.
            form.Load += (s, e) => form.BeginInvoke(new Action(() =>
            {
                // Each Fill resets all fields before one is broken: first a missing DMS folder,
                // then a missing import folder, then an empty name, then MySQL without a password.
                Fill(form, "Lokal", 0);
                Text(form, "dfDMSPath", Path.Combine(Folder, "fehlt"));
                Click(form, "pbSave_Click");
                Fill(form, "Lokal", 0);
                Text(form, "dfImportPath", Path.Combine(Folder, "fehlt"));
                Click(form, "pbSave_Click");
                Fill(form, string.Empty, 0);
                Click(form, "pbSave_Click");
                Fill(form, "Server", 0, TestDatabase.MySqlServer);
                Text(form, "dfPassword", string.Empty);
                Click(form, "pbSave_Click");
                form.Close();
            }));
            form.ShowDialog();
            return form.Saved;
        }

        [Fact]
        public void SettingsImportOneV1ProfileDirectlyAndLetThePickerChooseAmongSeveral()
        {
            V1Write("Alt", true, ImportProcess.Move);
            frmSettings form = new frmSettings();
            form.Show();

            // With one V1 file there is no choice, so the fields are filled without a picker;
            // index 1 is Move, and the password is shown decrypted.
            Click(form, "pbImportSettings_Click");
            Assert.Equal(new object[] { "Alt", Dms, Import, 1, true, TestDatabase.MySqlServer, Database, TestDatabase.MySqlUser, TestDatabase.MySqlPassword }, SettingsFields(form));

            V1Write("Zweit", false, ImportProcess.Copy);
            bool picked = false;
            // With two files a frmProfileImport picker is shown; this handler picks "Zweit".
            dialogs.On<frmProfileImport>(picker =>
            {
                Select(F<ListView>(picker, "listProfiles"), "Zweit");
                Click(picker, "pbSelect_Click");
                picked = true;
            });
            Click(form, "pbImportSettings_Click");
            Assert.True(picked);
            // A local V1 profile leaves the server fields empty and shows Copy as index 0.
            Assert.Equal(new object[] { "Zweit", Dms, Import, 0, false, "", "", "", "" }, SettingsFields(form));
        }

        [Fact]
        public void ProfileManagerListsTheProfilesAndSelectsOne()
        {
            Login();
            SettingsSave("Eins", 1);
            SettingsSave("Zwei", 0);

            frmProfileManagerV2 manager = ManagerShow(2);
            DataGridView grid = F<DataGridView>(manager, "gridData");
            Assert.Equal(new object[] { "Eins", "0", Dms + "\\", Import + "\\", "Nein" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Assert.Equal("Zwei", grid.Rows[1].Cells["colName"].Value);

            // The row's Tag holds the profile object, and selecting it must make that same
            // instance current.
            object first = grid.Rows[0].Tag;
            Select(grid, 0);
            Click(manager, "pbSelectProfile_Click");
            Assert.Same(first, LittleHelper.CurrentProfile);
            Assert.Equal(1, Settings.ImportAction);
            Assert.True(manager.IsDisposed);
        }

        [Fact]
        public void ProfileManagerCreatesUpToThreeProfilesAndDeletesOne()
        {
            Login();
            frmProfileManagerV2 manager = ManagerShow(0);
            DataGridView grid = F<DataGridView>(manager, "gridData");
            int opened = 0;
            dialogs.On<frmSettings>(form =>
            {
                opened++;
                Fill(form, "Profil " + opened, 0);
                SaveLater(form);
            });

            // Four clicks: the first three each open a settings form that saves one profile, and
            // the fourth finds no free slot. Each click waits until the grid shows the profiles
            // saved so far.
            for (int count = 0; count <= 3; count++)
            {
                Assert.True(Dialogs.WaitFor(() => grid.Rows.Count == count));
                Click(manager, "pbNewProfile_Click");
            }
            Assert.Equal(3, opened);
            Assert.Equal(new[] { "Kein freies Benutzerprofil" }, dialogs.Messages.Select(m => m.Split(':')[0]));

            Select(grid, 0);
            Click(manager, "lbDelete_Click");
            Assert.True(Dialogs.WaitFor(() => grid.Rows.Count == 2));
            // The confirmation text names the deleted profile, and deletion reaches the account.
            Assert.Equal("Profil löschen?: Wollen Sie das Profil\"Profil 1\" endgültig löschen?", dialogs.Messages.Last());
            Assert.Equal(new[] { "Profil 2", "Profil 3" }, WebCommunication.UserSettingsGet().UserSettingsData.Select(p => p.ProfileName));
        }

        [Fact]
        public void ProfileManagerEditsAProfileKeepingItsImportActionAndTogglesTheDefault()
        {
            Login();
            SettingsSave("Alt", 1);
            frmProfileManagerV2 manager = ManagerShow(1);
            DataGridView grid = F<DataGridView>(manager, "gridData");
            int shownImportAction = -1;
            dialogs.On<frmSettings>(form =>
            {
                shownImportAction = F<ComboBox>(form, "cmbImportAction").SelectedIndex;
                Text(form, "dfProfileName", "Neu");
                SaveLater(form);
            });

            Select(grid, 0);
            Click(manager, "lbEdit_Click");
            // Editing shows the stored import action, and saving keeps it while the name changes.
            Assert.Equal(1, shownImportAction);
            Assert.True(Dialogs.WaitFor(() => grid.Rows.Count == 1 && (string)grid.Rows[0].Cells["colName"].Value == "Neu"));
            cUserSettingsData edited = WebCommunication.UserSettingsGet().UserSettingsData.Single();
            Assert.Equal(new object[] { "Neu", 1 }, new object[] { edited.ProfileName, edited.ImportAction });

            // Each click flips the auto-login column, Ja then Nein.
            foreach (string autoLogin in new[] { "Ja", "Nein" })
            {
                Select(grid, 0);
                Click(manager, "pbDefaultProfile_Click");
                Assert.True(Dialogs.WaitFor(() => grid.Rows.Count == 1 && (string)grid.Rows[0].Cells["colAutoLogin"].Value == autoLogin));
            }
        }

        [Fact]
        public void V1ProfileManagerListsAndDeletesProfileFiles()
        {
            V1Write("Alt", true, ImportProcess.Move);
            V1Write("Lokal", false, ImportProcess.Copy);
            ProfilManager manager = V1ManagerShow();
            ListView list = F<ListView>(manager, "listUserProfile");
            // The second column shows the server of a database profile and "Nein" for a local one.
            Assert.Equal(new[] { "Alt|127.0.0.1|" + Dms + "|" + Import, "Lokal|Nein|" + Dms + "|" + Import }, Rows(list));

            Select(list, "Alt");
            Click(manager, "lbDeleteProfile_Click");
            // Deleting removes the file as well as the row.
            Assert.False(File.Exists(GeneralSetup.LocalPath + "Alt.sdmsProf"));
            Assert.Equal(new[] { "Lokal|Nein|" + Dms + "|" + Import }, Rows(list));
        }

        [Fact]
        public void V1ProfileAssistantCreatesALocalAndAMySqlProfile()
        {
            ProfilManager manager = V1ManagerShow();
            foreach (string name in new[] { "Lokal", "Server" })
            {
                Click(manager, "lbNewProfile_Click");
                // The manager is hidden while the assistant is open and shown again once it
                // finishes.
                Assert.False(manager.Visible);
                ProfilAssistant assistant = Application.OpenForms.OfType<ProfilAssistant>().Single();
                Text(assistant, "dfProfileName", name);
                Text(assistant, "dfDMSPath", Dms);
                Text(assistant, "dfImportPath", Import);
                AssistantFinish(assistant, name == "Server" ? TestDatabase.MySqlServer : null);
                Assert.True(manager.Visible);
            }

            Assert.Equal(new[] { "Lokal|Nein|" + Dms + "|" + Import, "Server|127.0.0.1|" + Dms + "|" + Import }, Rows(F<ListView>(manager, "listUserProfile")));
            UserProfileSerializer server = LittleHelper.LoadProfile(GeneralSetup.LocalPath + "Server.sdmsProf");
            Assert.Equal(new object[] { true, Database, TestDatabase.MySqlUser, TestDatabase.MySqlPassword },
                new object[] { server.UseDatabase, server.MysqlDatabase, server.MysqlUsername, cCrypto.DecryptStringAES(server.MysqlPassword, Key) });
            // Finishing a MySQL profile also creates the schema in the database.
            Assert.Contains("tblDocument", Tables());

            // A server that refuses the log-in keeps the page, and the check's status goes.
            Click(manager, "lbNewProfile_Click");
            ProfilAssistant refused = Application.OpenForms.OfType<ProfilAssistant>().Single();
            Text(refused, "dfProfileName", "Falsch");
            Text(refused, "dfDMSPath", Dms);
            Text(refused, "dfImportPath", Import);
            database page = AssistantDatabase(refused, TestDatabase.MySqlServer, "falsch");
            Assert.False(refused.IsDisposed);
            // After the refused log-in, neither the status label nor the loading picture is left
            // visible.
            Assert.Equal(new[] { false, false }, new[] { F<Label>(page, "lbStatus").Visible, F<PictureBox>(page, "picLoading").Visible });
            refused.Close();
        }

        [Fact]
        public void V1ProfileManagerEditsAProfileThroughTheAssistant()
        {
            V1Write("Alt", true, ImportProcess.Move);
            ProfilManager manager = V1ManagerShow();
            ListView list = F<ListView>(manager, "listUserProfile");
            Select(list, "Alt");

            Click(manager, "lbEdit_Click");
            ProfilAssistant assistant = Application.OpenForms.OfType<ProfilAssistant>().Single();
            Assert.Equal(new object[] { "Alt", Dms, Import, 1 }, new object[] { F<TextBox>(assistant, "dfProfileName").Text,
                F<TextBox>(assistant, "dfDMSPath").Text, F<TextBox>(assistant, "dfImportPath").Text, F<ComboBox>(assistant, "cmbImportAction").SelectedIndex });
            Text(assistant, "dfProfileName", "Neu");
            AssistantFinish(assistant, null);

            Assert.Equal(new[] { "Neu|127.0.0.1|" + Dms + "|" + Import }, Rows(list));
            // Renaming through the assistant replaces the old file with one under the new name and
            // keeps Move.
            Assert.False(File.Exists(GeneralSetup.LocalPath + "Alt.sdmsProf"));
            Assert.Equal(ImportProcess.Move, LittleHelper.LoadProfile(GeneralSetup.LocalPath + "Neu.sdmsProf").ImportAction);
        }

        [Fact]
        public void V1ProfileManagerFindsANewerVersionOnTheUpdateServer()
        {
            string versionFile = Path.Combine(AccountServerProcess.DataFolder, "version.txt");
            // A version far above the program's makes the update server report a newer one.
            File.WriteAllText(versionFile, "99.0.0.0");
            ProfilManager manager;
            try
            {
                manager = V1ManagerShow();
                Assert.True(Dialogs.WaitFor(() => GeneralSetup.UpdateLink == "http://www.dms-updates.example/download/"));
            }
            finally
            {
                // Deleted in finally so that later tests never see a pending update.
                File.Delete(versionFile);
            }

            Assert.False(manager.VersionUpdateExists(typeof(ProfilManager).Assembly.GetName().Version.ToString()));
            Assert.False(manager.VersionUpdateExists("1.0"));
        }
    }
}
