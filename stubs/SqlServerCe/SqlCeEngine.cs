// Stand-in for SQL Server Compact's SqlCeEngine: CreateDatabase makes the empty database file
// (an empty file is an empty SQLite database).
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine : IDisposable
    {
        private string _connectionString;

        public SqlCeEngine(string connectionString)
        {
            _connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            string path = SqlCeConnection.DataSourceGet(_connectionString);
            // SQL Server Compact refuses to overwrite an existing database.
            if (File.Exists(path))
                throw new IOException("The database file already exists: " + path);
            SqliteConnection.CreateFile(path);
        }

        public void Dispose()
        {
        }
    }
}
