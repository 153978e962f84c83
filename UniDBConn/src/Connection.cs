using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;

namespace UniDBConn
{
    /// <summary>
    /// Static holder, so every caller shares this single connection and its open or closed state.
    /// </summary>
    public static class Connection
    {
        /// <summary>
        /// Path resolves relative to the executing assembly's folder, then up one level into DB.
        /// </summary>
        public static SqlCeConnection Conn = new SqlCeConnection("Data Source='" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\..\DB\D-ViewCamBasic.sdf'; LCID=1033;Password='<database-password>'; Encrypt = TRUE;");
        /// <summary>
        /// uDBMain.IsExecuting waits for it to clear and sets it in one locked step; the caller
        /// clears it when its command is done, so commands on the shared connection do not overlap.
        /// </summary>
        public static bool isExecuting = false;
        /// <summary>
        /// A bare database file name (as the workstation passes, e.g. "D-ViewCamAlm.sdf") names that
        /// file beside the Basic database of Conn; a connection string is returned as it is.
        /// </summary>
        public static string ConnectString(string DB)
        {
            return DB.IndexOf('=') >= 0 ? DB : Conn.ConnectionString.Replace("D-ViewCamBasic.sdf", DB);
        }
    }
}
