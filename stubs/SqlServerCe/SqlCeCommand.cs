// Stand-in for SQL Server Compact's SqlCeCommand (System.Data.SqlServerCe), handing on to SQLite
// through Mono.Data.Sqlite. Only what SQLite lacks is translated: "@@IDENTITY" (the key of the last
// row added on this connection, returned as a decimal as SQL Server Compact does) and "GetDate()"
// (the local time, in the text form dates are stored in: see SqlCeParameter).
// The database password and encryption of the connection string are not applied here (see SqlCeConnection).
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private static readonly Regex s_Identity = new Regex(@"@@IDENTITY\b", RegexOptions.IgnoreCase);
        private static readonly Regex s_GetDate = new Regex(@"\bGetDate\s*\(\s*\)", RegexOptions.IgnoreCase);

        private string m_CommandText = "";
        private CommandType m_CommandType = CommandType.Text;
        private SqlCeConnection m_Connection;
        private readonly SqlCeParameterCollection m_Parameters = new SqlCeParameterCollection();

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText)
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            m_Connection = connection;
        }

        public override string CommandText
        {
            get { return m_CommandText; }
            set { m_CommandText = value ?? ""; }
        }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType
        {
            get { return m_CommandType; }
            set { m_CommandType = value; }
        }

        public new SqlCeConnection Connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return m_Connection; }
            set { m_Connection = (SqlCeConnection)value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return m_Parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return m_Parameters; }
        }

        /// <summary>
        /// The transaction set here is kept but not handed to the SQLite command built in
        /// CreateInner, whereas SQL Server Compact's command runs inside the transaction it is
        /// given.
        /// </summary>
        protected override DbTransaction DbTransaction { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqliteCommand cmd = CreateInner();
            try
            {
                return new SqlCeDataReader(cmd.ExecuteReader(behavior), cmd);
            }
            catch (SqliteException e)
            {
                cmd.Dispose();
                throw new SqlCeException(e.Message, e);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = CreateInner())
            {
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                catch (SqliteException e)
                {
                    throw new SqlCeException(e.Message, e);
                }
            }
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand cmd = CreateInner())
            {
                try
                {
                    object value = cmd.ExecuteScalar();
                    if (value != null && value != DBNull.Value && s_Identity.IsMatch(m_CommandText))
                        return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    return value;
                }
                catch (SqliteException e)
                {
                    throw new SqlCeException(e.Message, e);
                }
            }
        }

        // A new SQLite command for each run, so that a reader still open on an earlier run (as in
        // UniSplitDB's AddColumnDeviceName) is left alone.
        private SqliteCommand CreateInner()
        {
            if (m_Connection == null)
                throw new InvalidOperationException("Connection property has not been initialized.");
            // CommandType.TableDirect also throws here, with this stored-procedure message, while
            // SQL Server Compact's command accepts TableDirect and opens the table named in
            // CommandText; only Text commands run in this stub.
            if (m_CommandType != CommandType.Text)
                throw new SqlCeException("SQL Server Compact does not support stored procedures.", null);
            string sql = s_Identity.Replace(m_CommandText, "last_insert_rowid()");
            sql = s_GetDate.Replace(sql, "strftime('" + SqlCeParameter.SqliteDateFormat + "','now','localtime')");
            SqliteCommand cmd = new SqliteCommand(sql, m_Connection.Inner);
            foreach (SqlCeParameter p in m_Parameters)
                cmd.Parameters.Add(p.ToSqlite());
            return cmd;
        }
    }
}
