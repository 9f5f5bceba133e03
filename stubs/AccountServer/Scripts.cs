/*
 * Run picks the script by name while holding the store lock, and each script reads its request
 * fields through Text, Number and LongNumber, which turn a missing or null field into an empty
 * string, null or 0. The profile and user-detail scripts accept a request only if p_UserIdent and
 * p_Token match the token that the last Auth of that user stored, so a new sign-in ends the
 * earlier session. Every script that changes a user or profile writes the whole Store back at once
 * through Save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AccountServer
{
    public class User
    {
        public long Ident { get; set; }
        public int Salutation { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string Password { get; set; }
        public int NewsLetter { get; set; }
        public int IsActive { get; set; }
        public string ActivationCode { get; set; }
        public string ValidationCode { get; set; }
        public string Token { get; set; }
    }

    public class Profile
    {
        public long Ident { get; set; }
        public long UserIdent { get; set; }
        public string ProfileName { get; set; }
        public string DMSPath { get; set; }
        public string ImportPath { get; set; }
        public int? ImportAction { get; set; }
        public int? UseMySQL { get; set; }
        public string Server { get; set; }
        public string Port { get; set; }
        public string Database { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int AutoLogin { get; set; }
        public int? IncludeSubfolder { get; set; }
    }

    public class Store
    {
        public long NextUserIdent { get; set; } = 1;
        public long NextProfileIdent { get; set; } = 1;
        public List<User> Users { get; set; } = new List<User>();
        public List<Profile> Profiles { get; set; } = new List<Profile>();
    }

    /// <summary>
    /// The server scripts. Each takes the decrypted request JSON and returns the reply JSON.
    /// Users and profiles are kept in users.json in the data folder; the codes that the real
    /// server would e-mail are written to mail/&lt;email&gt;.activation.txt and .validation.txt.
    /// </summary>
    public class Scripts
    {
        public const int SUCCESS = 2912;
        public const int ERROR_INPUT = 1001;
        public const int ERROR_LOGIN = 1002;
        public const int ERROR_EXISTS = 1003;
        public const int ERROR_UNKNOWN_USER = 1004;
        public const int ERROR_CODE = 1005;
        public const int ERROR_TOKEN = 1006;
        public const int ERROR_PROFILE = 1007;
        public const int ERROR_PROFILE_LIMIT = 1008;

        private const int MaxProfiles = 3;

        private readonly string dataFolder;
        private readonly string storeFile;
        private readonly string mailFolder;
        private readonly Random random = new Random();
        private readonly object storeLock = new object();
        private Store store;

        public Scripts(string p_DataFolder)
        {
            dataFolder = Path.GetFullPath(p_DataFolder);
            storeFile = Path.Combine(dataFolder, "users.json");
            mailFolder = Path.Combine(dataFolder, "mail");
            Directory.CreateDirectory(mailFolder);

            if (File.Exists(storeFile))
                store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(storeFile));
            if (store == null)
                store = new Store();
        }

        /// <summary>
        /// Runs a script; null when there is no script of that name.
        /// </summary>
        public string Run(string p_Script, string p_Json, out int p_Status)
        {
            JObject request = JObject.Parse(p_Json);
            JObject reply;

            lock (storeLock)
            {
                switch (p_Script)
                {
                    case "register.php": reply = Register(request); break;
                    case "activation.php": reply = Activation(request); break;
                    case "auth.php": reply = Auth(request); break;
                    case "userDetails.php": reply = UserDetails(request); break;
                    case "userSettings.php": reply = UserSettings(request); break;
                    case "userSettingsSet.php": reply = UserSettingsSet(request); break;
                    case "userSettingsDelete.php": reply = UserSettingsDelete(request); break;
                    case "userSettingsDefaultToggle.php": reply = UserSettingsDefaultToggle(request); break;
                    case "userValidation.php": reply = UserValidation(request); break;
                    case "userValidationCheck.php": reply = UserValidationCheck(request); break;
                    case "userPasswordReset.php": reply = UserPasswordReset(request); break;
                    default:
                        p_Status = 404;
                        return null;
                }
            }

            p_Status = (int)reply["Status"];
            return reply.ToString(Formatting.None);
        }

        /// <summary>
        /// The update server's version file, in the form XmlSerializer reads as cVersionCheck.
        /// </summary>
        public string VersionXml()
        {
            string version = "2.0.6.5";
            string versionFile = Path.Combine(dataFolder, "version.txt");
            if (File.Exists(versionFile))
                version = File.ReadAllText(versionFile).Trim();

            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                "<cVersionCheck xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\n" +
                "  <EditDate>2020-01-01T00:00:00</EditDate>\n" +
                "  <Version>" + System.Security.SecurityElement.Escape(version) + "</Version>\n" +
                "  <Description>Version " + System.Security.SecurityElement.Escape(version) + "</Description>\n" +
                "  <DownloadLink>http://www.dms-updates.example/download/</DownloadLink>\n" +
                "</cVersionCheck>\n";
        }

        /// <summary>
        /// MySQL's PASSWORD(): "*" and the uppercase hex of SHA1(SHA1(utf8 bytes)).
        /// </summary>
        public static string GenerateMySQLHash(string p_Password)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                // A null password is hashed as the empty string, and an empty password still gives
                // a 41-character hash ("*" plus 40 hex digits). MySQL's PASSWORD() instead returns
                // NULL for NULL and an empty string for ''.
                byte[] hash = sha1.ComputeHash(sha1.ComputeHash(Encoding.UTF8.GetBytes(p_Password ?? string.Empty)));
                StringBuilder sb = new StringBuilder("*");
                foreach (byte b in hash)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }

        #region Account
        private JObject Register(JObject p_Request)
        {
            string email = Text(p_Request, "p_EmailAddress");
            string password = Text(p_Request, "p_Password");
            if (email.Length == 0 || password.Length == 0)
                return Reply(ERROR_INPUT, "Bitte geben Sie E-Mail-Adresse und Passwort an.");
            if (FindUser(email) != null)
                return Reply(ERROR_EXISTS, "Zu dieser E-Mail-Adresse ist bereits ein Account registriert.");

            User user = new User();
            user.Ident = store.NextUserIdent++;
            user.Salutation = Number(p_Request, "p_Salutation") ?? 0;
            user.FirstName = Text(p_Request, "p_FirstName");
            user.LastName = Text(p_Request, "p_LastName");
            user.EmailAddress = email;
            user.Password = GenerateMySQLHash(password);
            user.NewsLetter = Number(p_Request, "p_NewsLetter") ?? 0;
            user.IsActive = 0;
            user.ActivationCode = NewCode(8);
            store.Users.Add(user);
            Save();

            WriteMail(user.EmailAddress + ".activation.txt", user.ActivationCode);
            return Reply(SUCCESS, "Der Account wurde angelegt. Der Aktivierungs-Code wurde per E-Mail verschickt.");
        }

        private JObject Activation(JObject p_Request)
        {
            User user = FindUser(Text(p_Request, "p_EmailAddress"));
            if (user == null)
                return Reply(ERROR_UNKNOWN_USER, "Zu dieser E-Mail-Adresse ist kein Account bekannt.");
            if (user.IsActive == 1)
                return Reply(SUCCESS, "Der Account ist bereits aktiviert.");
            if (string.IsNullOrEmpty(user.ActivationCode) || Text(p_Request, "p_ActivationCode") != user.ActivationCode)
                return Reply(ERROR_CODE, "Der Aktivierungs-Code ist nicht korrekt.");

            user.IsActive = 1;
            user.ActivationCode = null;
            Save();
            return Reply(SUCCESS, "Der Account wurde aktiviert.");
        }

        private JObject Auth(JObject p_Request)
        {
            User user = FindUser(Text(p_Request, "p_EmailAddress"));
            if (user == null || user.Password != GenerateMySQLHash(Text(p_Request, "p_Password")))
                return Reply(ERROR_LOGIN, "Benutzername/Passwort sind nicht korrekt");

            user.Token = Guid.NewGuid().ToString("N");
            Save();

            JObject reply = Reply(SUCCESS, "Anmeldung erfolgreich.");
            reply["UserIdent"] = user.Ident;
            reply["Token"] = user.Token;
            reply["Password"] = user.Password;
            return reply;
        }

        private JObject UserDetails(JObject p_Request)
        {
            User user = SessionUser(p_Request);
            if (user == null)
                return TokenError();

            // No licence is ever granted and the trial is always used up.
            JObject reply = Reply(SUCCESS, "OK");
            reply["Ident"] = user.Ident;
            reply["FirstName"] = user.FirstName;
            reply["LastName"] = user.LastName;
            reply["EmailAddress"] = user.EmailAddress;
            reply["IsActive"] = user.IsActive;
            reply["NewsLetter"] = user.NewsLetter;
            reply["License"] = 0;
            reply["LicenseBookingDate"] = JValue.CreateNull();
            reply["UserGroupIdent"] = 0;
            reply["DaysForTesting"] = 30;
            reply["UsageDays"] = 30;
            return reply;
        }

        private JObject UserValidation(JObject p_Request)
        {
            User user = FindUser(Text(p_Request, "p_EmailAddress"));
            if (user == null)
                return Reply(ERROR_UNKNOWN_USER, "Zu dieser E-Mail-Adresse ist kein Account bekannt.");

            user.ValidationCode = NewCode(6);
            Save();

            WriteMail(user.EmailAddress + ".validation.txt", user.ValidationCode);
            return Reply(SUCCESS, "Der Validierungs-Code wurde per E-Mail verschickt.");
        }

        private JObject UserValidationCheck(JObject p_Request)
        {
            User user = FindUser(Text(p_Request, "p_EmailAddress"));
            if (user == null)
                return Reply(ERROR_UNKNOWN_USER, "Zu dieser E-Mail-Adresse ist kein Account bekannt.");
            if (string.IsNullOrEmpty(user.ValidationCode) || Text(p_Request, "p_ValidationCode") != user.ValidationCode)
                return Reply(ERROR_CODE, "Der Validierungs-Code ist nicht korrekt.");

            return Reply(SUCCESS, "Der Validierungs-Code ist korrekt.");
        }

        private JObject UserPasswordReset(JObject p_Request)
        {
            // The same account and code checks as UserValidationCheck, with the same replies.
            JObject check = UserValidationCheck(p_Request);
            if ((int)check["Status"] != SUCCESS)
                return check;
            User user = FindUser(Text(p_Request, "p_EmailAddress"));
            string hash = Text(p_Request, "p_MysqlPassword");
            if (hash.Length == 0)
                return Reply(ERROR_INPUT, "Bitte geben Sie ein Passwort an.");

            user.Password = hash;
            user.ValidationCode = null;
            Save();
            return Reply(SUCCESS, "Das Passwort wurde gesetzt.");
        }
        #endregion

        #region Profiles
        private JObject UserSettings(JObject p_Request)
        {
            User user = SessionUser(p_Request);
            if (user == null)
                return TokenError();

            JObject reply = Reply(SUCCESS, "OK");
            JArray list = new JArray();
            foreach (Profile profile in store.Profiles.Where(p => p.UserIdent == user.Ident))
                list.Add(JObject.FromObject(profile));
            reply["UserSettingsData"] = list;
            return reply;
        }

        private JObject UserSettingsSet(JObject p_Request)
        {
            User user = SessionUser(p_Request);
            if (user == null)
                return TokenError();

            long ident = LongNumber(p_Request, "p_Ident");
            Profile profile;
            if (ident == 0)
            {
                if (store.Profiles.Count(p => p.UserIdent == user.Ident) >= MaxProfiles)
                    return Reply(ERROR_PROFILE_LIMIT, "Pro Benutzer sind maximal " + MaxProfiles + " Profile erlaubt.");

                profile = new Profile();
                profile.Ident = store.NextProfileIdent++;
                profile.UserIdent = user.Ident;
                store.Profiles.Add(profile);
            }
            else
            {
                profile = FindProfile(user, ident);
                if (profile == null)
                    return Reply(ERROR_PROFILE, "Das Profil wurde nicht gefunden.");
            }

            profile.ProfileName = Text(p_Request, "p_ProfileName");
            profile.DMSPath = Text(p_Request, "p_DMSPath");
            profile.ImportPath = Text(p_Request, "p_ImportPath");
            profile.ImportAction = Number(p_Request, "p_ImportAction");
            profile.UseMySQL = Number(p_Request, "p_UseMySQL");
            profile.Server = Text(p_Request, "p_Server");
            profile.Port = Text(p_Request, "p_Port");
            profile.Database = Text(p_Request, "p_Database");
            profile.Username = Text(p_Request, "p_Username");
            profile.Password = Text(p_Request, "p_Password");
            profile.IncludeSubfolder = Number(p_Request, "p_IncludeSubfolder");
            Save();

            JObject reply = Reply(SUCCESS, "Das Profil wurde gespeichert.");
            reply["Ident"] = profile.Ident;
            return reply;
        }

        private JObject UserSettingsDelete(JObject p_Request)
        {
            User user = SessionUser(p_Request);
            if (user == null)
                return TokenError();

            Profile profile = FindProfile(user, LongNumber(p_Request, "p_UserSettingsIdent"));
            if (profile == null)
                return Reply(ERROR_PROFILE, "Das Profil wurde nicht gefunden.");

            store.Profiles.Remove(profile);
            Save();
            return Reply(SUCCESS, "Das Profil wurde entfernt.");
        }

        /// <summary>
        /// p_AutoLogin is the current value: 0 makes this the only auto-login profile, 1 clears it.
        /// </summary>
        private JObject UserSettingsDefaultToggle(JObject p_Request)
        {
            User user = SessionUser(p_Request);
            if (user == null)
                return TokenError();

            Profile profile = FindProfile(user, LongNumber(p_Request, "p_UserSettingsIdent"));
            if (profile == null)
                return Reply(ERROR_PROFILE, "Das Profil wurde nicht gefunden.");

            if ((Number(p_Request, "p_AutoLogin") ?? 0) == 0)
            {
                foreach (Profile other in store.Profiles.Where(p => p.UserIdent == user.Ident))
                    other.AutoLogin = 0;
                profile.AutoLogin = 1;
            }
            else
            {
                profile.AutoLogin = 0;
            }
            Save();
            return Reply(SUCCESS, "Die Standard-Einstellung wurde gespeichert.");
        }
        #endregion

        #region Helpers
        private static JObject Reply(int p_Status, string p_Message)
        {
            JObject reply = new JObject();
            reply["Status"] = p_Status;
            reply["Message"] = p_Message;
            return reply;
        }

        private static JObject TokenError()
        {
            return Reply(ERROR_TOKEN, "Die Anmeldung ist abgelaufen. Bitte melden Sie sich erneut an.");
        }

        private static string Text(JObject p_Request, string p_Name)
        {
            JToken token = p_Request[p_Name];
            if (token == null || token.Type == JTokenType.Null)
                return string.Empty;
            return (string)token;
        }

        private static int? Number(JObject p_Request, string p_Name)
        {
            JToken token = p_Request[p_Name];
            if (token == null || token.Type == JTokenType.Null || (token.Type == JTokenType.String && (string)token == string.Empty))
                return null;
            return (int)token;
        }

        private static long LongNumber(JObject p_Request, string p_Name)
        {
            JToken token = p_Request[p_Name];
            if (token == null || token.Type == JTokenType.Null || (token.Type == JTokenType.String && (string)token == string.Empty))
                return 0;
            return (long)token;
        }

        private User FindUser(string p_EmailAddress)
        {
            string email = (p_EmailAddress ?? string.Empty).Trim();
            return store.Users.FirstOrDefault(u => string.Equals(u.EmailAddress, email, StringComparison.OrdinalIgnoreCase));
        }

        private User SessionUser(JObject p_Request)
        {
            long ident = LongNumber(p_Request, "p_UserIdent");
            string token = Text(p_Request, "p_Token");
            return store.Users.FirstOrDefault(u => u.Ident == ident && !string.IsNullOrEmpty(u.Token) && u.Token == token);
        }

        private Profile FindProfile(User p_User, long p_Ident)
        {
            return store.Profiles.FirstOrDefault(p => p.UserIdent == p_User.Ident && p.Ident == p_Ident);
        }

        private string NewCode(int p_Length)
        {
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < p_Length; i++)
                sb.Append(chars[random.Next(chars.Length)]);
            return sb.ToString();
        }

        private void WriteMail(string p_FileName, string p_Code)
        {
            File.WriteAllText(Path.Combine(mailFolder, p_FileName), p_Code);
        }

        private void Save()
        {
            File.WriteAllText(storeFile, JsonConvert.SerializeObject(store, Formatting.Indented));
        }
        #endregion
    }
}
