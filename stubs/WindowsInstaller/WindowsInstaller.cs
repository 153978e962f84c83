// Stand-in: declarations of the Windows Installer automation types (COM, ProgID
// "WindowsInstaller.Installer", msi.dll) that UniRemoteHost.uDriveInfo.MSIVersion calls.
// Windows Installer is Windows-only COM: these are the called members only, so the code compiles;
// off Windows the ProgID does not resolve and MSIVersion is not run. Compiled into UniRemoteHost.
using System.Runtime.InteropServices;

namespace WindowsInstaller
{
    [ComImport, Guid("000C1090-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Installer
    {
        Database OpenDatabase(string DatabasePath, object OpenMode);
    }

    [ComImport, Guid("000C109D-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Database
    {
        View OpenView(string Sql);
    }

    [ComImport, Guid("000C109C-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface View
    {
        void Execute(Record Params);
        Record Fetch();
    }

    [ComImport, Guid("000C1093-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Record
    {
        // The type library's indexed property StringData, as C# sees it.
        string get_StringData(int Field);
    }
}
