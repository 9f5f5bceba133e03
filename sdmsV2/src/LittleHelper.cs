using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace sdmsV2
{
    /// <summary>
    /// Helpers shared by the whole program: connection strings, the local database file, reading
    /// columns null-safe, file names, hashes, the current profile and the OCR chain.
    /// </summary>
    public static class LittleHelper
    {
        /// <summary>
        /// The profile chosen at log-in (or loaded offline); the MySQL connection is built from it.
        /// </summary>
        public static cUserSettingsData CurrentProfile = null;

        private const string LocalDatabaseFile = "sdmsV2.sdf";

        #region Database
        public static string ConnectionStringGet()
        {
            if (Properties.Settings.Default.UseMySQL == 1)
                return ConnectionStringGet(CurrentProfile);
            return string.Format("Data Source = {0};", LocalDatabasePathGet());
        }

        /// <summary>
        /// The local database file lies in the DMS path.
        /// </summary>
        private static string LocalDatabasePathGet()
        {
            return Properties.Settings.Default.DMSPath + LocalDatabaseFile;
        }

        /// <summary>
        /// The MySQL connection of a profile; its password is stored encrypted.
        /// </summary>
        public static string ConnectionStringGet(cUserSettingsData p_Profile)
        {
            string password = string.IsNullOrEmpty(p_Profile.Password) ? string.Empty : cCrypto.DecryptStringAES(p_Profile.Password, "ENCRYPTION_KEY_PLACEHOLDER");
            return ConnectionStringGet(p_Profile.Server, p_Profile.Port, p_Profile.Database, p_Profile.Username, password);
        }

        /// <summary>
        /// A MySQL connection string; a null database connects to the server alone, an empty port
        /// leaves the default.
        /// </summary>
        public static string ConnectionStringGet(string p_Server, string p_Port, string p_Database, string p_Username, string p_Password)
        {
            // The builder quotes each value, so a ';' or '=' in a name or password stays part of it.
            MySql.Data.MySqlClient.MySqlConnectionStringBuilder connectionString = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder { Server = p_Server, Database = p_Database, UserID = p_Username, Password = p_Password };
            if (!string.IsNullOrEmpty(p_Port))
                connectionString["Port"] = p_Port;
            return connectionString.ConnectionString;
        }

        /// <summary>
        /// Creates the local database file in the DMS path with its schema when it is missing.
        /// </summary>
        public static bool DBCheckAndCreate()
        {
            try
            {
                if (!File.Exists(LocalDatabasePathGet()))
                {
                    new SqlCeEngine(ConnectionStringGet()).CreateDatabase();
                    using (StreamReader sr = new StreamReader(typeof(LittleHelper).Assembly.GetManifestResourceStream("sdmsV2.dbScripte.default.SqlCe")))
                    {
                        DataProvider.RunUpdateScript(sr.ReadToEnd());
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("LittleHelper.DBCheckAndCreate", ex.Message, NotificationType.Error);
                return false;
            }
        }

        public static int SafeIntGet(IDataRecord p_Reader, int p_Index)
        {
            return p_Reader.IsDBNull(p_Index) ? 0 : Convert.ToInt32(p_Reader.GetValue(p_Index));
        }

        public static string SafeStringGet(IDataRecord p_Reader, int p_Index)
        {
            return p_Reader.IsDBNull(p_Index) ? string.Empty : p_Reader.GetValue(p_Index).ToString();
        }

        public static DateTime SafeDateTimeGet(IDataRecord p_Reader, int p_Index)
        {
            return p_Reader.IsDBNull(p_Index) ? DateTime.MinValue : p_Reader.GetDateTime(p_Index);
        }

        public static DateTime? SafeNullableDateTimeGet(IDataRecord p_Reader, int p_Index)
        {
            if (p_Reader.IsDBNull(p_Index))
                return null;
            return p_Reader.GetDateTime(p_Index);
        }

        public static decimal SafeDecimalGet(IDataRecord p_Reader, int p_Index)
        {
            return p_Reader.IsDBNull(p_Index) ? 0m : Convert.ToDecimal(p_Reader.GetValue(p_Index));
        }

        /// <summary>
        /// The first clause makes the WHERE, each later one is joined with AND; every clause stands
        /// in brackets.
        /// </summary>
        public static string WhereBuilder(string p_WhereClause, string p_Clause)
        {
            if (string.IsNullOrEmpty(p_WhereClause))
                return string.Format(" WHERE ({0})", p_Clause);
            return string.Format("{0} AND ({1})", p_WhereClause, p_Clause);
        }
        #endregion

        #region Files
        /// <summary>
        /// The name of an archived file, e.g. ident 7, title "Rechnung" and "pdf" give "7_Rechnung.pdf".
        /// </summary>
        public static string FileNameGet(int p_Ident, string p_Title, string p_FileExtension)
        {
            return string.Format("{0}_{1}.{2}", p_Ident, CleanString(p_Title), p_FileExtension);
        }

        /// <summary>
        /// The extension without its dot, e.g. "pdf".
        /// </summary>
        public static string FileExtensionGet(string p_FilePath)
        {
            return Path.GetExtension(p_FilePath).TrimStart('.');
        }

        /// <summary>
        /// Removes the characters that Windows does not allow in file and folder names.
        /// </summary>
        public static string CleanString(string p_Text)
        {
            if (string.IsNullOrEmpty(p_Text))
                return string.Empty;
            char[] invalid = "\\/:*?\"<>|".ToCharArray();
            return new string(p_Text.Where(c => !char.IsControl(c) && !invalid.Contains(c)).ToArray());
        }
        #endregion

        #region Account
        /// <summary>
        /// The hash MySQL's PASSWORD() makes: "*" and the hex of SHA1(SHA1(password)).
        /// </summary>
        public static string GenerateMySQLHash(string p_Password)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(sha1.ComputeHash(Encoding.UTF8.GetBytes(p_Password)));
                return "*" + BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// True when the account server answers.
        /// </summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                using (WebClient client = new WebClient())
                using (client.OpenRead(GeneralSetup.GetWebSource(string.Empty)))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Keeps edition, licence and password hash for the next offline log-in.
        /// </summary>
        public static void LicenseDataSave(int p_UserGroupIdent, bool p_HasLicense, string p_PwdData)
        {
            Properties.Settings.Default.UserGroupIdent = p_UserGroupIdent;
            Properties.Settings.Default.HasLicense = p_HasLicense;
            Properties.Settings.Default.UserPwdData = p_PwdData;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Makes the profile the current one, takes its values into the settings and keeps it at
        /// GeneralSetup.LocalSettingsPath for an offline log-in.
        /// </summary>
        public static bool UserDataInit(cUserSettingsData p_Profile)
        {
            try
            {
                ProfileSettingsSet(p_Profile);
                Directory.CreateDirectory(Path.GetDirectoryName(GeneralSetup.LocalSettingsPath));
                using (StreamWriter sw = new StreamWriter(GeneralSetup.LocalSettingsPath))
                {
                    new XmlSerializer(typeof(cUserSettingsData)).Serialize(sw, p_Profile);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("LittleHelper.UserDataInit", ex.Message, NotificationType.Error);
                return false;
            }
        }

        /// <summary>
        /// Loads the profile that the last online log-in kept.
        /// </summary>
        public static bool LoadProfileOffline()
        {
            try
            {
                using (StreamReader sr = new StreamReader(GeneralSetup.LocalSettingsPath))
                {
                    ProfileSettingsSet((cUserSettingsData)new XmlSerializer(typeof(cUserSettingsData)).Deserialize(sr));
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("LittleHelper.LoadProfileOffline", ex.Message, NotificationType.Error);
                return false;
            }
        }

        private static void ProfileSettingsSet(cUserSettingsData p_Profile)
        {
            CurrentProfile = p_Profile;
            Properties.Settings.Default.DMSPath = p_Profile.DMSPath;
            Properties.Settings.Default.ImportAction = p_Profile.ImportAction ?? 0;
            Properties.Settings.Default.UseMySQL = p_Profile.UseMySQL ?? 0;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Reads a V1 profile (*.sdmsProf); null when the file cannot be read.
        /// </summary>
        public static UserProfileSerializer LoadProfile(string p_FilePath)
        {
            try
            {
                using (StreamReader sr = new StreamReader(p_FilePath))
                {
                    return (UserProfileSerializer)new XmlSerializer(typeof(UserProfileSerializer)).Deserialize(sr);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("LittleHelper.LoadProfile", ex.Message, NotificationType.Error);
                return null;
            }
        }
        #endregion

        #region OCR
        public static Dictionary<int, string> OcrAddressListLoad()
        {
            return DataProvider.AddressGet().ToDictionary(a => a.Ident, a => a.Name);
        }

        public static Dictionary<int, string> OcrDocumentTypeListLoad()
        {
            return DataProvider.DocumentTypesGet().ToDictionary(d => d.Ident, d => d.Name);
        }

        /// <summary>
        /// Fills the document's text by OCR and picks the first address and document type whose
        /// name the text contains; -1 where none does.
        /// </summary>
        public static cDocument ProcessOcr(cDocument p_Document, Dictionary<int, string> p_Addresses, Dictionary<int, string> p_DocumentTypes)
        {
            p_Document.Text = new jOCR.Engine().GetTextByDocument(p_Document.LocalPath);
            p_Document.AddressIdent = NameInTextFind(p_Document.Text, p_Addresses);
            p_Document.DocTypeIdent = NameInTextFind(p_Document.Text, p_DocumentTypes);
            return p_Document;
        }

        private static int NameInTextFind(string p_Text, Dictionary<int, string> p_Names)
        {
            foreach (KeyValuePair<int, string> name in p_Names)
            {
                if (!string.IsNullOrEmpty(name.Value) && p_Text.IndexOf(name.Value, StringComparison.OrdinalIgnoreCase) >= 0)
                    return name.Key;
            }
            return -1;
        }
        #endregion
    }
}
