// Stand-in for SQL Server Compact's SqlCeParameter and SqlCeParameterCollection
// (System.Data.SqlServerCe). A date value is handed to SQLite as text "yyyy/MM/dd HH:mm:ss", so that
// stored dates compare as text in the order of time, also with the code's filters
// ("StartTime BETWEEN 'yyyy/MM/dd HH:mm' AND '...'"); SqlCeDataReader reads them back as dates.
// The database password and encryption of the connection string are not applied here (see SqlCeConnection).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        internal const string DateFormat = "yyyy'/'MM'/'dd HH':'mm':'ss";
        internal const string SqliteDateFormat = "%Y/%m/%d %H:%M:%S";

        private string m_Name = "";
        private string m_SourceColumn = "";
        private object m_Value;
        /// <summary>
        /// Setting Value leaves this at String whatever the value is, whereas SQL Server Compact's
        /// parameter infers its type from the value when none was set.
        /// </summary>
        private DbType m_DbType = DbType.String;

        public SqlCeParameter()
        {
            Direction = ParameterDirection.Input;
            SourceVersion = DataRowVersion.Current;
        }

        public SqlCeParameter(string parameterName, object value) : this()
        {
            m_Name = parameterName ?? "";
            m_Value = value;
        }

        public override DbType DbType
        {
            get { return m_DbType; }
            set { m_DbType = value; }
        }

        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }

        public override string ParameterName
        {
            get { return m_Name; }
            set { m_Name = value ?? ""; }
        }

        public override int Size { get; set; }

        public override string SourceColumn
        {
            get { return m_SourceColumn; }
            set { m_SourceColumn = value ?? ""; }
        }

        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }

        public override object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public override void ResetDbType()
        {
            m_DbType = DbType.String;
        }

        /// <summary>
        /// Only the name and value reach SQLite: DbType, Size and Direction set on this parameter
        /// are ignored, where SQL Server Compact's parameter converts the value to its DbType
        /// before sending it.
        /// </summary>
        internal SqliteParameter ToSqlite()
        {
            object value = m_Value ?? DBNull.Value;
            if (value is DateTime)
                value = ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            return new SqliteParameter(m_Name, value);
        }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> m_Items = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter value)
        {
            m_Items.Add(value);
            return value;
        }

        public SqlCeParameter Add(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public new SqlCeParameter this[int index]
        {
            get { return m_Items[index]; }
            set { m_Items[index] = value; }
        }

        public new SqlCeParameter this[string parameterName]
        {
            get { return m_Items[IndexOf(parameterName)]; }
            set { m_Items[IndexOf(parameterName)] = value; }
        }

        public override int Count { get { return m_Items.Count; } }
        public override object SyncRoot { get { return ((ICollection)m_Items).SyncRoot; } }

        public override int Add(object value)
        {
            m_Items.Add((SqlCeParameter)value);
            return m_Items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
                Add(value);
        }

        public override void Clear()
        {
            m_Items.Clear();
        }

        public override bool Contains(object value)
        {
            return m_Items.Contains(value as SqlCeParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)m_Items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return m_Items.IndexOf(value as SqlCeParameter);
        }

        public override int IndexOf(string parameterName)
        {
            return m_Items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            m_Items.Insert(index, (SqlCeParameter)value);
        }

        public override void Remove(object value)
        {
            m_Items.Remove(value as SqlCeParameter);
        }

        public override void RemoveAt(int index)
        {
            m_Items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            m_Items.RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return m_Items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return this[parameterName];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            m_Items[index] = (SqlCeParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            m_Items[IndexOf(parameterName)] = (SqlCeParameter)value;
        }
    }
}
