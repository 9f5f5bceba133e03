// Stand-in for SQL Server Compact's SQL dialect: turns the statements the program writes for SQL
// Server Compact into SQLite, and converts values between the two.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeSyntax
    {
        /// <summary>
        /// Dates are stored as text in this form: it sorts in time order and compares correctly
        /// with the 'yyyyMMdd' literals the program writes into its SQL.
        /// </summary>
        internal const string DateFormat = "yyyyMMdd HH:mm:ss.fff";

        /// <summary>
        /// Declared type of datetime columns: TEXT affinity, so SQLite never turns a 'yyyyMMdd'
        /// literal compared with the column into a number.
        /// </summary>
        internal const string DateTypeName = "DATETIME_TEXT";

        private static readonly string[] DateFormats = { DateFormat, "yyyyMMdd HH:mm:ss", "yyyyMMdd" };

        private static readonly Regex GetDate = new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex Identity = new Regex(@"@@IDENTITY\b", RegexOptions.IgnoreCase);
        private static readonly Regex Top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase);
        private static readonly Regex Ddl = new Regex(@"^\s*(CREATE|ALTER)\s+TABLE\b", RegexOptions.IgnoreCase);
        private static readonly Regex IdentityColumn = new Regex(@"\b(?:int|integer|bigint)\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(?:\s+(?:NOT\s+NULL|PRIMARY\s+KEY))*", RegexOptions.IgnoreCase);
        private static readonly Regex DateColumn = new Regex(@"\bdatetime\b", RegexOptions.IgnoreCase);
        private static readonly Regex TextColumn = new Regex(@"\b(?:nvarchar|varchar|nchar|ntext)\b(?:\s*\(\s*(?:\d+|max)\s*\))?", RegexOptions.IgnoreCase);

        internal static string Rewrite(string sql)
        {
            sql = GetDate.Replace(sql, "'" + DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture) + "'");
            sql = Identity.Replace(sql, "last_insert_rowid()");

            // SELECT TOP n ... becomes SELECT ... LIMIT n.
            Match top = Top.Match(sql);
            if (top.Success)
                sql = top.Groups[1].Value + sql.Substring(top.Length).TrimEnd(' ', '\t', '\r', '\n', ';') + " LIMIT " + top.Groups[2].Value;

            if (Ddl.IsMatch(sql))
            {
                sql = IdentityColumn.Replace(sql, "INTEGER PRIMARY KEY AUTOINCREMENT");
                sql = DateColumn.Replace(sql, DateTypeName);
                sql = TextColumn.Replace(sql, "$0 COLLATE SQLCE");
            }
            return sql;
        }

        /// <summary>
        /// A parameter value as SQLite stores it: dates as text in DateFormat, bool as 0/1, enums
        /// as their number, null as NULL.
        /// </summary>
        internal static object ToSqliteValue(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is DateTime)
                return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (value is bool)
                return (bool)value ? 1 : 0;
            if (value is Enum)
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            return value;
        }

        internal static DateTime ParseDate(string text)
        {
            DateTime date;
            if (DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
