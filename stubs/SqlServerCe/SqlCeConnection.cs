// Stand-in for SQL Server Compact's SqlCeConnection: opens the .sdf file of the connection string
// as a SQLite database through Mono.Data.Sqlite.
using System;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal SqliteConnection Inner;

        static SqlCeConnection()
        {
            // Text compares, sorts and matches LIKE case-insensitively, as in SQL Server Compact.
            SqliteFunction.RegisterFunction(typeof(SqlCeCollation));
            SqliteFunction.RegisterFunction(typeof(SqlCeLike));
        }

        public SqlCeConnection(string connectionString)
        {
            // Like SQL Server Compact, opening a missing file fails; SqlCeEngine creates it.
            DbConnectionStringBuilder sqlite = new DbConnectionStringBuilder();
            sqlite["Data Source"] = DataSourceGet(connectionString);
            sqlite["FailIfMissing"] = "True";
            Inner = new SqliteConnection(sqlite.ConnectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }

        /// <summary>
        /// The file path of "Data Source=...", with backslashes turned into the platform separator.
        /// </summary>
        internal static string DataSourceGet(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            string path = (string)builder["Data Source"];
            if (Path.DirectorySeparatorChar != '\\')
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            return path;
        }
    }

    /// <summary>
    /// Case-insensitive, culture-aware text order, given to the text columns of the schema.
    /// </summary>
    [SqliteFunction(Name = "SQLCE", FuncType = FunctionType.Collation)]
    internal class SqlCeCollation : SqliteFunction
    {
        public override int Compare(string param1, string param2)
        {
            return string.Compare(param1, param2, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase);
        }
    }

    /// <summary>
    /// X LIKE Y for any letters, not only ASCII as SQLite's own LIKE: % is any text, _ one character.
    /// </summary>
    [SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class SqlCeLike : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            // SQLite calls like(pattern, value) for "value LIKE pattern".
            if (args[0] is DBNull || args[1] is DBNull)
                return null;
            string pattern = "^" + Regex.Escape(Convert.ToString(args[0], CultureInfo.InvariantCulture)).Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(Convert.ToString(args[1], CultureInfo.InvariantCulture), pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline) ? 1 : 0;
        }
    }
}
