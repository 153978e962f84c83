// Declarations of the SQL Server Distributed Management Objects COM interop (SQLDMO) with only
// the members SYBEVIO20's usrDatabaseBackup calls (in dataBaseBackup and dataBaseRestore,
// which nothing calls), so that SYBEVIO20 compiles; SYBEVIO20 compiles them in with
// <Compile Include="../stubs/SQLDMO/*.cs" />. SQLDMO is Windows-only COM and is not available
// here: these are interfaces without an implementation, and their DispIds are placeholders,
// not the library's.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SQLDMO
{
    public enum SQLDMO_BACKUP_TYPE
    {
        SQLDMOBackup_Database = 0,
        SQLDMOBackup_Differential = 1,
        SQLDMOBackup_Files = 2,
        SQLDMOBackup_Log = 3
    }

    public enum SQLDMO_RESTORE_TYPE
    {
        SQLDMORestore_Database = 0,
        SQLDMORestore_Files = 1,
        SQLDMORestore_Log = 2
    }

    public enum SQLDMO_SVCSTATUS_TYPE
    {
        SQLDMOSvc_Unknown = 0,
        SQLDMOSvc_Running = 1,
        SQLDMOSvc_Paused = 2,
        SQLDMOSvc_Stopped = 3,
        SQLDMOSvc_Starting = 4,
        SQLDMOSvc_Stopping = 5,
        SQLDMOSvc_Continuing = 6,
        SQLDMOSvc_Pausing = 7
    }

    [ComImport]
    [Guid("10020606-E260-11CF-AE68-00AA004A34D5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface QueryResults
    {
        [DispId(1)]
        int Columns { get; }

        [DispId(2)]
        int Rows { get; }

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ColumnName(int Column);

        [DispId(4)]
        int GetColumnLong(int Row, int Column);

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetColumnString(int Row, int Column);
    }

    [ComImport]
    [Guid("10020206-E260-11CF-AE68-00AA004A34D5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _SQLServer
    {
        [DispId(1)]
        bool LoginSecure { get; set; }

        [DispId(2)]
        SQLDMO_SVCSTATUS_TYPE Status { get; }

        [DispId(3)]
        void Connect([In, Optional] object ServerName, [In, Optional] object Login, [In, Optional] object Password);

        [DispId(4)]
        void DisConnect();

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        QueryResults EnumProcesses([In, Optional] object Login);

        [DispId(6)]
        void KillProcess(int ProcessID);
    }

    [ComImport]
    [Guid("10020206-E260-11CF-AE68-00AA004A34D5")]
    [CoClass(typeof(SQLServerClass))]
    public interface SQLServer : _SQLServer
    {
    }

    [ComImport]
    [Guid("10020200-E260-11CF-AE68-00AA004A34D5")]
    [ClassInterface(ClassInterfaceType.None)]
    public class SQLServerClass : SQLServer
    {
        [DispId(1)]
        public virtual extern bool LoginSecure { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        public virtual extern SQLDMO_SVCSTATUS_TYPE Status { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Connect([In, Optional] object ServerName, [In, Optional] object Login, [In, Optional] object Password);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisConnect();

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern QueryResults EnumProcesses([In, Optional] object Login);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void KillProcess(int ProcessID);
    }

    [ComImport]
    [Guid("10020806-E260-11CF-AE68-00AA004A34D5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Backup
    {
        [DispId(1)]
        SQLDMO_BACKUP_TYPE Action { get; set; }

        [DispId(2)]
        string Database { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        string Files { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        string BackupSetName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        string BackupSetDescription { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        bool Initialize { get; set; }

        [DispId(7)]
        void SQLBackup([In, MarshalAs(UnmanagedType.Interface)] _SQLServer SQLServer);
    }

    [ComImport]
    [Guid("10020806-E260-11CF-AE68-00AA004A34D5")]
    [CoClass(typeof(BackupClass))]
    public interface Backup : _Backup
    {
    }

    [ComImport]
    [Guid("10020800-E260-11CF-AE68-00AA004A34D5")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BackupClass : Backup
    {
        [DispId(1)]
        public virtual extern SQLDMO_BACKUP_TYPE Action { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        public virtual extern string Database { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        public virtual extern string Files { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(4)]
        public virtual extern string BackupSetName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        public virtual extern string BackupSetDescription { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        public virtual extern bool Initialize { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SQLBackup([In, MarshalAs(UnmanagedType.Interface)] _SQLServer SQLServer);
    }

    [ComImport]
    [Guid("10020906-E260-11CF-AE68-00AA004A34D5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Restore
    {
        [DispId(1)]
        SQLDMO_RESTORE_TYPE Action { get; set; }

        [DispId(2)]
        string Database { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        string Files { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        bool ReplaceDatabase { get; set; }

        [DispId(5)]
        void SQLRestore([In, MarshalAs(UnmanagedType.Interface)] _SQLServer SQLServer);
    }

    [ComImport]
    [Guid("10020906-E260-11CF-AE68-00AA004A34D5")]
    [CoClass(typeof(RestoreClass))]
    public interface Restore : _Restore
    {
    }

    [ComImport]
    [Guid("10020900-E260-11CF-AE68-00AA004A34D5")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RestoreClass : Restore
    {
        [DispId(1)]
        public virtual extern SQLDMO_RESTORE_TYPE Action { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        public virtual extern string Database { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        public virtual extern string Files { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(4)]
        public virtual extern bool ReplaceDatabase { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SQLRestore([In, MarshalAs(UnmanagedType.Interface)] _SQLServer SQLServer);
    }
}
