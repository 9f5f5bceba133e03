// Stand-in for SQL Server Compact's SqlCeCommand and its parameters: the SQL Server Compact text is
// rewritten for SQLite (see SqlCeSyntax) and run through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : IDisposable
    {
        public SqlCeCommand()
        {
            Parameters = new SqlCeParameterCollection();
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public SqlCeConnection Connection { get; set; }

        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            // A blank piece of a script split on ';' (such as the line break after the last
            // statement) does nothing.
            if (string.IsNullOrWhiteSpace(CommandText))
                return 0;
            using (SqliteCommand command = CreateSqliteCommand())
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row, converted as SqlCeDataReader.GetValue does, or null
        /// when there is no row.
        /// </summary>
        public object ExecuteScalar()
        {
            using (SqlCeDataReader reader = ExecuteReader())
            {
                if (reader.Read() && reader.FieldCount > 0)
                    return reader.GetValue(0);
                return null;
            }
        }

        public SqlCeDataReader ExecuteReader()
        {
            SqliteCommand command = CreateSqliteCommand();
            return new SqlCeDataReader(command, command.ExecuteReader());
        }

        public void Dispose()
        {
        }

        private SqliteCommand CreateSqliteCommand()
        {
            SqliteCommand command = new SqliteCommand(SqlCeSyntax.Rewrite(CommandText), Connection.Inner);
            foreach (SqlCeParameter parameter in Parameters.Items)
                command.Parameters.AddWithValue(parameter.ParameterName, SqlCeSyntax.ToSqliteValue(parameter.Value));
            return command;
        }
    }

    public class SqlCeParameterCollection
    {
        internal List<SqlCeParameter> Items = new List<SqlCeParameter>();

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            SqlCeParameter parameter = new SqlCeParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value;
            Items.Add(parameter);
            return parameter;
        }

        public void Clear()
        {
            Items.Clear();
        }
    }

    public class SqlCeParameter
    {
        public string ParameterName { get; set; }

        public object Value { get; set; }
    }
}
