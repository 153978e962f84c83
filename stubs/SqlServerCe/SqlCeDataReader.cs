// Stand-in for SQL Server Compact's SqlCeDataReader (System.Data.SqlServerCe), reading through
// Mono.Data.Sqlite. A column declared as a date returns a DateTime read from the stored text
// (see SqlCeParameter for its form).
// The database password and encryption of the connection string are not applied here (see SqlCeConnection).
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader m_Inner;
        private readonly SqliteCommand m_Command;

        internal SqlCeDataReader(SqliteDataReader inner, SqliteCommand command)
        {
            m_Inner = inner;
            m_Command = command;
        }

        public override int Depth { get { return m_Inner.Depth; } }
        public override int FieldCount { get { return m_Inner.FieldCount; } }
        public override bool HasRows { get { return m_Inner.HasRows; } }
        public override bool IsClosed { get { return m_Inner.IsClosed; } }
        public override int RecordsAffected { get { return m_Inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read()
        {
            try
            {
                return m_Inner.Read();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        public override bool NextResult()
        {
            return m_Inner.NextResult();
        }

        public override void Close()
        {
            m_Inner.Close();
            m_Command.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !m_Inner.IsClosed)
                Close();
            base.Dispose(disposing);
        }

        public override DataTable GetSchemaTable()
        {
            return m_Inner.GetSchemaTable();
        }

        public override object GetValue(int ordinal)
        {
            if (m_Inner.IsDBNull(ordinal))
                return DBNull.Value;
            if (m_Inner.GetFieldType(ordinal) == typeof(DateTime))
                return GetDateTime(ordinal);
            return m_Inner.GetValue(ordinal);
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        public override DateTime GetDateTime(int ordinal)
        {
            // The stored text, read before Mono.Data.Sqlite tries its own date forms on it.
            string text = m_Inner.GetString(ordinal);
            DateTime value;
            if (DateTime.TryParseExact(text, SqlCeParameter.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                return value;
            // SQL Server Compact keeps dates in a native datetime column, so its reader parses no
            // text; here any text not in DateFormat falls to DateTime.Parse, which throws
            // FormatException on text it cannot read.
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        public override bool GetBoolean(int ordinal) { return m_Inner.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return m_Inner.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return m_Inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return m_Inner.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return m_Inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return m_Inner.GetDataTypeName(ordinal); }
        public override decimal GetDecimal(int ordinal) { return m_Inner.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return m_Inner.GetDouble(ordinal); }
        public override Type GetFieldType(int ordinal) { return m_Inner.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return m_Inner.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return m_Inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return m_Inner.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return m_Inner.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return m_Inner.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return m_Inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return m_Inner.GetOrdinal(name); }
        public override string GetString(int ordinal) { return m_Inner.GetString(ordinal); }
        public override bool IsDBNull(int ordinal) { return m_Inner.IsDBNull(ordinal); }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }
    }
}
