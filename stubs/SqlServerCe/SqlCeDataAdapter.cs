// Stand-in for SQL Server Compact's SqlCeDataAdapter, SqlCeCommandBuilder and
// SqlCeRowUpdatedEventArgs (System.Data.SqlServerCe). They run on ADO.NET's own DbDataAdapter and
// DbCommandBuilder over the SqlCe* stand-ins; the builder's UPDATE and DELETE find their row by its
// primary key.
// The database password and encryption of the connection string are not applied here (see SqlCeConnection).
using System;
using System.Data;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public event EventHandler<RowUpdatingEventArgs> RowUpdating;
        public event EventHandler<SqlCeRowUpdatedEventArgs> RowUpdated;

        public SqlCeDataAdapter()
        {
        }

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            SelectCommand = new SqlCeCommand(selectCommandText, selectConnection);
        }

        public new SqlCeCommand SelectCommand
        {
            get { return (SqlCeCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }

        protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
        {
            return new SqlCeRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
        }

        protected override RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
        {
            return new RowUpdatingEventArgs(dataRow, command, statementType, tableMapping);
        }

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            EventHandler<RowUpdatingEventArgs> handler = RowUpdating;
            if (handler != null)
                handler(this, value);
        }

        protected override void OnRowUpdated(RowUpdatedEventArgs value)
        {
            EventHandler<SqlCeRowUpdatedEventArgs> handler = RowUpdated;
            if (handler != null && value is SqlCeRowUpdatedEventArgs)
                handler(this, (SqlCeRowUpdatedEventArgs)value);
        }
    }

    public sealed class SqlCeRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        public SqlCeRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping)
        {
        }

        public new SqlCeCommand Command
        {
            get { return (SqlCeCommand)base.Command; }
        }
    }

    public sealed class SqlCeCommandBuilder : DbCommandBuilder
    {
        public SqlCeCommandBuilder()
        {
            QuotePrefix = "[";
            QuoteSuffix = "]";
            // DbCommandBuilder's default, CompareAllSearchableValues, makes the generated UPDATE
            // and DELETE also compare each original column value, so a row changed since it was
            // read fails with a concurrency error; with OverwriteChanges that check is gone and
            // the later write wins.
            ConflictOption = ConflictOption.OverwriteChanges;
        }

        public SqlCeCommandBuilder(SqlCeDataAdapter adapter) : this()
        {
            DataAdapter = adapter;
        }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            return "@p" + parameterOrdinal;
        }

        protected override string GetParameterName(string parameterName)
        {
            return "@" + parameterName;
        }

        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            return "@p" + parameterOrdinal;
        }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            if (adapter == DataAdapter)
                ((SqlCeDataAdapter)adapter).RowUpdating -= OnRowUpdating;
            else
                ((SqlCeDataAdapter)adapter).RowUpdating += OnRowUpdating;
        }

        private void OnRowUpdating(object sender, RowUpdatingEventArgs e)
        {
            RowUpdatingHandler(e);
        }
    }
}
