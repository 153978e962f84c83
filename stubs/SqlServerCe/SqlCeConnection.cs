// Stand-in for SQL Server Compact's SqlCeConnection (System.Data.SqlServerCe), handing on to SQLite
// through Mono.Data.Sqlite. The .sdf files are SQLite database files here. Of the connection string
// only "Data Source" is used: its path is made a path of this machine (backslashes to '/', ".."
// resolved); the Password and Encrypt settings are NOT applied (the files are neither protected nor
// encrypted). As with SQL Server Compact, opening a file that does not exist fails.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string m_ConnectionString = "";
        internal SqliteConnection Inner = new SqliteConnection();

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return m_ConnectionString; }
            set
            {
                m_ConnectionString = value ?? "";
                Inner.ConnectionString = ToSqlite(m_ConnectionString);
            }
        }

        public override string Database { get { return ""; } }
        public override string DataSource { get { return FilePath(m_ConnectionString); } }
        public override string ServerVersion { get { return Inner.State == ConnectionState.Open ? Inner.ServerVersion : ""; } }
        public override ConnectionState State { get { return Inner.State; } }

        public override void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException("The database file cannot be opened: " + DataSource + " (" + e.Message + ")", e);
            }
        }

        public override void Close()
        {
            Inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return Inner.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand("", this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }

        // The file named by "Data Source" (quoted or not), as a full path of this machine.
        internal static string FilePath(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0 || part.Substring(0, eq).Trim().Replace(" ", "").ToLowerInvariant() != "datasource")
                    continue;
                string path = part.Substring(eq + 1).Trim().Trim('\'', '"').Replace('\\', '/');
                return path == "" ? "" : Path.GetFullPath(path);
            }
            return "";
        }

        private static string ToSqlite(string connectionString)
        {
            string path = FilePath(connectionString);
            return path == "" ? "" : "Data Source=" + path + ";FailIfMissing=True";
        }
    }
}
