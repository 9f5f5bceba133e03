/*
 * Holds one database connection profile as a serializable settings object with server, database,
 * credentials, DMS and import paths, an import action and a file-type blacklist. The blacklist is
 * kept as a list, which XML serialization writes, while a comma-separated string view is offered
 * for editing and is parsed back into that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace sdmsV2 {
    [Serializable]
    public class cDatabase {

        private string _name;
        private string _server;
        private string _username;
        private string _database;
        private string _password;
        private string _dmsPath;
        private string _importPath;
        private bool _passwordEncryption = false;
        private ImportProcess _importAction;
        private List<string> _fileTypeBlacklist;
        private string _fileTypeBlacklistString;

        public bool PasswordEncryption { get => _passwordEncryption; set => _passwordEncryption = value; }
        public string Name { get => _name; set => _name = value; }
        public string Password { get => _password; set => _password = value; }
        public string Username { get => _username; set => _username = value; }
        public string Database { get => _database; set => _database = value; }
        public string Server { get => _server; set => _server = value; }
        public string DmsPath { get => _dmsPath; set => _dmsPath = value; }
        public string ImportPath { get => _importPath; set => _importPath = value; }
        public ImportProcess ImportAction { get => _importAction; set => _importAction = value; }
        public List<string> FileTypeBlacklist { get => _fileTypeBlacklist; set => _fileTypeBlacklist = value; }

        /// <summary>
        /// Excluded from XML so the blacklist is stored only once, through FileTypeBlacklist.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FileTypeBlacklistString {
            // A null list reads as an empty string, and the setter turns an empty string back into
            // null, so a missing blacklist round-trips as null.
            get {
                if (_fileTypeBlacklist == null)
                    return string.Empty;
                else
                    return string.Join(",", _fileTypeBlacklist.ToArray());
            }
            set {
                if (string.IsNullOrEmpty(value))
                    _fileTypeBlacklist = null;
                else {
                    // One trailing comma is removed before splitting, so "exe,dll," becomes
                    // ["exe", "dll"]; the split entries themselves are not trimmed.
                    if (value.Substring(value.Length - 1, 1) == ",")
                        value = value.Substring(0, value.Length - 1).Trim();
                    _fileTypeBlacklist = new List<string>(value.Split(','));
                }
            }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild the object.
        /// </summary>
        public cDatabase() {
        }



        public cDatabase(string p_sName, string p_sServer, string p_sDatabase, string p_sUsername, string p_sPassword, string p_dmsPath, string p_importPath, ImportProcess p_importAction, string p_blackList, bool p_passwordEcrypted) {
            this.Name = p_sName;
            this.Server = p_sServer;
            this.Database = p_sDatabase;
            this.Username = p_sUsername;
            this.Password = p_sPassword;
            this.DmsPath = p_dmsPath;
            this.ImportPath = p_importPath;
            this.ImportAction = p_importAction;
            // Goes through the string property so the blacklist text is parsed into the list.
            this.FileTypeBlacklistString = p_blackList;
            this.PasswordEncryption = p_passwordEcrypted;
        }
    }
}
