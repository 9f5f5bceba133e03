/*
 * Holds per-user values kept by the .NET application settings system: the account e-mail, values
 * copied from the chosen profile, and licence data for an offline log-in. Code reads and writes
 * them through Default, and changes persist only after Save, which LittleHelper calls after each
 * group of writes.
 */
using System.Configuration;

namespace sdmsV2.Properties
{
    /// <summary>
    /// The user's settings: account, chosen profile values and the data kept for an offline log-in.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one instance so that reads and writes from several threads are
        /// serialized.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AccountEmail
        {
            get { return (string)this["AccountEmail"]; }
            set { this["AccountEmail"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DMSPath
        {
            get { return (string)this["DMSPath"]; }
            set { this["DMSPath"] = value; }
        }

        /// <summary>
        /// The default text "False" is converted to a bool when loaded, which is why the getter's
        /// cast to bool holds.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool HasLicense
        {
            get { return (bool)this["HasLicense"]; }
            set { this["HasLicense"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ImportAction
        {
            get { return (int)this["ImportAction"]; }
            set { this["ImportAction"] = value; }
        }

        /// <summary>
        /// LittleHelper.ConnectionStringGet builds a MySQL connection from the current profile only
        /// when this is 1; any other value, the default 0 included, selects the local database file
        /// in DMSPath.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int UseMySQL
        {
            get { return (int)this["UseMySQL"]; }
            set { this["UseMySQL"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int UserGroupIdent
        {
            get { return (int)this["UserGroupIdent"]; }
            set { this["UserGroupIdent"] = value; }
        }

        /// <summary>
        /// Filled by LittleHelper.LicenseDataSave together with UserGroupIdent and HasLicense, for
        /// the next offline log-in.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserPwdData
        {
            get { return (string)this["UserPwdData"]; }
            set { this["UserPwdData"] = value; }
        }
    }
}
