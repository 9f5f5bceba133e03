namespace sdmsV2
{
    /// <summary>
    /// Defines settings which are used for profile assistent editing
    /// </summary>
    public static class profileAssistentSettings
    {
        /// <summary>
        /// Whether the profile will use a database
        /// </summary>
        public static bool UseDatabase = false;

        /// <summary>
        /// MySQL Server address (full server address)
        /// </summary>
        public static string MysqlServer = string.Empty;

        /// <summary>
        /// MySQL database name
        /// </summary>
        public static string MysqlDatabase = string.Empty;

        /// <summary>
        /// MySQL username
        /// </summary>
        public static string MysqlUsername = string.Empty;

        /// <summary>
        /// MySQL database password
        /// </summary>
        public static string MysqlPassword = string.Empty;

        /// <summary>
        /// Gets the MySQL connection string (based on the above variables)
        /// </summary>
        /// <param name="includeDatabase">Whether to include the database in the connection string</param>
        /// <returns>connection string</returns>
        public static string ConnectionStringGet(bool includeDatabase)
        {
            //check if needed details have been entered
            if (string.IsNullOrEmpty(MysqlServer) ||
                string.IsNullOrEmpty(MysqlDatabase) ||
                string.IsNullOrEmpty(MysqlUsername) ||
                string.IsNullOrEmpty(MysqlPassword))
            {
                // Any blank field gives an empty string rather than a partial one, and the
                // database name is required even when includeDatabase is false. An empty password
                // also counts as missing. Callers must treat an empty result as "details not
                // complete" before opening a connection.
                return string.Empty;
            }

            //return the connection string
            if (includeDatabase)
                return string.Format("Server = {0}; Database = {1}; Uid = {2}; Pwd = {3};", MysqlServer, MysqlDatabase, MysqlUsername, MysqlPassword);
            // The format string skips index {1}, so MysqlDatabase is passed but not used, while
            // {2} and {3} still line up with the username and password arguments. For example,
            // server "db1", user "u" and password "p" give "Server = db1; Uid = u; Pwd = p;". Keep
            // the argument order the same as in the call above if either format changes.
            return string.Format("Server = {0}; Uid = {2}; Pwd = {3};", MysqlServer, MysqlDatabase, MysqlUsername, MysqlPassword);
        }

        /// <summary>
        /// Gets the MySQL connection string (based on the above variables), with a database
        /// </summary>
        /// <returns>connection string</returns>
        public static string ConnectionStringGet()
        {
            // Including the database is the default. Callers that need a server-only connection
            // must call the overload with false explicitly.
            return ConnectionStringGet(true);
        }

        /// <summary>
        /// Flag whethter this profile will use FTP
        /// </summary>
        public static bool UseFTP = false;

        /// <summary>
        /// FTP server address (when UseFTP is true)
        /// </summary>
        public static string FtpServer = string.Empty;

        /// <summary>
        /// FTP Username
        /// </summary>
        public static string FtpUsername = string.Empty;

        /// <summary>
        /// FTP Password
        /// </summary>
        public static string FtpPassword = string.Empty;

        /// <summary>
        /// Flag to determine whether to use SFTP instead of FTP (when UseFTP is true)
        /// </summary>
        public static bool FtpUseSFtp = false;

        /// <summary>
        /// When imported, should the file be copied or moved?
        /// </summary>
        public static ImportProcess ImportAction = ImportProcess.Copy;

        /// <summary>
        /// The path for the local DMS directory. This may either be network or local
        /// </summary>
        public static string LocalDMSPath = string.Empty;

        /// <summary>
        /// The path for the directory to import from
        /// </summary>
        public static string ImportDirectory = string.Empty;

        /// <summary>
        /// The profile name which to use
        /// </summary>
        public static string ProfileName = string.Empty;
    }
}
