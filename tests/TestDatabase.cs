/*
 * Prepares an isolated archive for one test. It creates a temp folder with dms and import
 * subfolders and a profile pointing at them. In the server case it also creates a uniquely named
 * database. The constructor applies the profile through LittleHelper.UserDataInit, then builds the
 * schema from the embedded script or with DBCheckAndCreate. Seed, Execute and NewFile are for use
 * after construction; Seed and Execute send SQL through DataProvider. Dispose drops the server
 * database, resets the static settings and deletes the folder.
 */
using System;
using System.IO;
using MySql.Data.MySqlClient;
using sdmsV2;

namespace Tests
{
    /// <summary>
    /// A fresh archive folder and database for one test, chosen the way the program chooses them:
    /// a profile handed to LittleHelper.UserDataInit. The local database is made by the program
    /// itself (DBCheckAndCreate); a MariaDB one is created here and given the shipped schema script.
    /// </summary>
    public class TestDatabase : IDisposable
    {
        public const string MySqlServer = "127.0.0.1";
        public const string MySqlUser = "sdms";
        public const string MySqlPassword = "sdms";

        /// <summary>
        /// The Guid's "N" form has no hyphens, so every instance gets its own plain folder name.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "sdmstest_" + Guid.NewGuid().ToString("N"));
        public readonly string DmsPath;
        public readonly cUserSettingsData Profile;

        public TestDatabase(bool p_UseMySql)
        {
            DmsPath = Path.Combine(Folder, "dms") + "\\";
            Directory.CreateDirectory(Path.Combine(Folder, "dms"));
            Directory.CreateDirectory(Path.Combine(Folder, "import"));
            Profile = new cUserSettingsData
            {
                ProfileName = "Test",
                DMSPath = DmsPath,
                ImportPath = Path.Combine(Folder, "import") + "\\",
                ImportAction = (int)ImportProcess.Copy,
                UseMySQL = p_UseMySql ? 1 : 0,
                IncludeSubfolder = 0
            };
            if (p_UseMySql)
            {
                Profile.Server = MySqlServer;
                // The name is "sdmstest_" plus the first 12 hex digits of a new Guid, 21
                // characters in all. It is wrapped in backticks in the CREATE and DROP statements.
                Profile.Database = "sdmstest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
                Profile.Username = MySqlUser;
                // The profile holds the password encrypted with cCrypto.EncryptStringAES, while
                // the server connections in this class use the plain constant.
                Profile.Password = cCrypto.EncryptStringAES(MySqlPassword, "ENCRYPTION_KEY_PLACEHOLDER");
                // The server connection string names no database, since this one does not exist
                // yet and Dispose drops it.
                using (MySqlConnection connection = new MySqlConnection(ServerConnectionString))
                {
                    connection.Open();
                    new MySqlCommand(string.Format("CREATE DATABASE `{0}`", Profile.Database), connection).ExecuteNonQuery();
                }
            }
            // The profile is applied before either schema step, so both run with this test's
            // settings in place.
            LittleHelper.UserDataInit(Profile);
            if (p_UseMySql)
                DataProvider.RunUpdateScript(Script("default.MySql"));
            else
                LittleHelper.DBCheckAndCreate();
        }

        public static string ServerConnectionString
        {
            get { return string.Format("Server={0};Uid={1};Pwd={2};", MySqlServer, MySqlUser, MySqlPassword); }
        }

        public static string Script(string p_Name)
        {
            // A wrong name makes GetManifestResourceStream return null, and the StreamReader
            // constructor then throws ArgumentNullException.
            using (StreamReader reader = new StreamReader(typeof(DataProvider).Assembly.GetManifestResourceStream("sdmsV2.dbScripte." + p_Name)))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// The program cannot add addresses, projects or document types; the tests write them.
        /// </summary>
        public void Seed()
        {
            // This needs the schema built by the constructor. The first address fills every
            // column, while the second sets only the name, leaving the other columns to their
            // defaults.
            Execute("INSERT INTO tblAddress (name, street, postCode, location, country, telephone, fax, email, webPage, customerCode, customerPassword) VALUES ('Stadtwerke Nord', 'Hafenstr. 1', '20095', 'Hamburg', 'DE', '040 1', '040 2', 'info@stadtwerke.example', 'www.stadtwerke.example', 'K-42', 'geheim')");
            Execute("INSERT INTO tblAddress (name) VALUES ('Autohaus Berg')");
            Execute("INSERT INTO tblProject (name, code, description) VALUES ('Haus', 'H1', 'Umbau')");
            Execute("INSERT INTO tblProject (name, code, description) VALUES ('Auto', 'A1', 'Wagen')");
            Execute("INSERT INTO tblDocumentType (name, description) VALUES ('Rechnung', 'Zahlungen')");
            Execute("INSERT INTO tblDocumentType (name, description) VALUES ('Vertrag', 'Verträge')");
        }

        public void Execute(string p_Sql)
        {
            DataProvider.RunUpdateScript(p_Sql);
        }

        public string NewFile(string p_Name, string p_Content)
        {
            // The file lands in the profile's import folder, and File.WriteAllText overwrites any
            // file of the same name.
            string path = Path.Combine(Folder, "import", p_Name);
            File.WriteAllText(path, p_Content);
            return path;
        }

        public void Dispose()
        {
            // For the local case nothing is dropped here; only the folder delete below removes
            // what was created under it.
            if (Profile.UseMySQL == 1)
            {
                using (MySqlConnection connection = new MySqlConnection(ServerConnectionString))
                {
                    connection.Open();
                    new MySqlCommand(string.Format("DROP DATABASE `{0}`", Profile.Database), connection).ExecuteNonQuery();
                }
            }
            SettingsReset();
            // The delete is recursive and throws if any file under the folder is still open.
            Directory.Delete(Folder, true);
        }

        private static void SettingsReset()
        {
            // The static settings and current profile are cleared, so the next test does not start
            // with this test's MySQL flag or profile.
            sdmsV2.Properties.Settings.Default.UseMySQL = 0;
            LittleHelper.CurrentProfile = null;
        }
    }
}
