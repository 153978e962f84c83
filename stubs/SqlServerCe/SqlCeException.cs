// Stand-in for SQL Server Compact's SqlCeException (System.Data.SqlServerCe): carries the message of
// the SQLite error it stands for.
// The database password and encryption of the connection string are not applied here (see SqlCeConnection).
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public class SqlCeException : DbException
    {
        public SqlCeException(string message, Exception inner) : base(message, inner)
        {
        }

        protected SqlCeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
