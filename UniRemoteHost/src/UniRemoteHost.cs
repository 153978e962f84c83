/*
 * Exposes drive, directory, installer, IIS and Windows service operations as MarshalByRefObject
 * classes, so a remoting client can call them and have them run on this host machine. uDriveInfo
 * answers file-system queries and reads an MSI's ProductVersion, and lets any exception reach the
 * caller. uEnvironment creates and deletes IIS virtual directories and starts or stops services,
 * and returns an exception's message as a string, with an empty string meaning success. Calls
 * share no state beyond the RequestIP value that one constructor places in the call context.
 */
using System;
using System.IO;
using System.Reflection;
using System.EnterpriseServices;
using System.EnterpriseServices.Internal;
using System.ServiceProcess;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using WindowsInstaller;





namespace UniRemoteHost
{
	/// <summary>
	/// Remotable access to drive and directory information.
	/// </summary>
	public class uDriveInfo : MarshalByRefObject
	{
        public DriveInfo[] uGetDrives()
        { return DriveInfo.GetDrives(); }

        /// <summary>
        /// Returns Drive Information
        /// </summary>
        /// <param name="strPath"></param>
        public DriveInfo uDrive(string strPath)
        {
            // The path must name a valid drive or the constructor throws, and the exception goes
            // back to the caller.
            DriveInfo dStInfo = new DriveInfo(strPath);
            return dStInfo;
        }

        /// <summary>
        /// Returns DirectoryInfo
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns>Object</returns>
        public DirectoryInfo uDirectoryInfo(string strPath)
        {
            // DirectoryInfo does not require the directory to exist, so a missing path still
            // returns an object.
            DirectoryInfo dInfo = new DirectoryInfo(strPath);
            return dInfo;
        }

        /// <summary>
        /// Check if Directory Exist
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns>Boolean</returns>
        public bool uDirectoryExist(string strPath)
        {
            // Directory.Exists returns false, rather than throwing, on a null, invalid or
            // inaccessible path.
            return Directory.Exists(strPath);
        }

        /// <summary>
        /// Returns the amount of available free space on a drive
        /// </summary>
        /// <param name="strPath"></param>
        public long AvailableFreeSpace(string strPath)
        {
            // AvailableFreeSpace takes per-user disk quotas into account, so it can be smaller
            // than the drive's total free space.
            DriveInfo actDriveInfo = new DriveInfo(strPath);
            return actDriveInfo.AvailableFreeSpace;
        }

        /// <summary>
        /// Function to retrieves Version infornation from a MSI
        /// </summary>
        /// <param name="strMSI"></param>
        /// <returns>string</returns>
        public string MSIVersion(string strMSI)
        {
            Type instType = Type.GetTypeFromProgID("WindowsInstaller.Installer");
            // strMSI is resolved against the folder of the running assembly, not against a caller
            // path; for example, with the host at C:\Host\UniRemoteHost.exe and strMSI
            // "setup.msi", C:\Host\setup.msi is opened.
            string _UserDirectory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            WindowsInstaller.Installer inst = (WindowsInstaller.Installer)Activator.CreateInstance(instType);
            // Mode 0 opens the database read-only.
            WindowsInstaller.Database db = inst.OpenDatabase(_UserDirectory+"\\"+strMSI,0);
            string sql = "select * from Property where Property = 'ProductVersion'";
            WindowsInstaller.View view = db.OpenView(sql);
            view.Execute(null);
            // Fetch returns null when the Property table has no ProductVersion row, so the next
            // line then throws to the caller.
            WindowsInstaller.Record rec = view.Fetch();
            // Record fields are 1-based, and the Property table's columns are Property then Value,
            // so field 2 is the version string.
            return rec.get_StringData(2);
        }


	}





    /// <summary>
    /// Remotable access to environment, IIS and service operations.
    /// </summary>
    public class uEnvironment : MarshalByRefObject
    {

        /// <summary>
        /// Stores the requesting IP in the call context.
        /// </summary>
        public uEnvironment(string strRequestIP)
        {
            // Only this constructor sets RequestIP, and SetData stores it in the current call
            // context rather than the logical one.
            CallContext.SetData("RequestIP", strRequestIP);

        }


        /// <summary>
        /// Default constructor.
        /// </summary>
        public uEnvironment() {
        }

        /// <summary>
        /// Return MachineName
        /// </summary>
        public string uMachineName
        { get { return Environment.MachineName; } }


        /// <summary>
        /// Create an IIS VirtualPath for a remote server
        /// </summary>
        public string CreateIISVirtual(string strPhysical, string strVirtual)
        {

            try
            {
                IISVirtualRoot vRoot = new IISVirtualRoot();
                string strError = "";
                // The root is always the first IIS site, W3SVC/1, and failures reported by Create
                // come back through strError.
                vRoot.Create("IIS://localhost/W3SVC/1/Root", strPhysical, strVirtual, out strError);
                return strError;
            }
            catch (Exception err)
            {
                return err.Message;
            }
        }

        /// <summary>
        /// Delete an IIS VirtualPath for a remote server
        /// </summary>
        public string DeleteIISVirtual(string strPhysical, string strVirtual)
        {
            try
            {
                System.Guid myNewGuid = System.Guid.NewGuid();
                DirectoryInfo orgDir = new DirectoryInfo(strPhysical);
                orgDir.MoveTo(orgDir.Parent.FullName + "\\" + myNewGuid.ToString());

                Directory.CreateDirectory(strPhysical);


                IISVirtualRoot vRoot = new IISVirtualRoot();
                string strError = "";
                vRoot.Delete("IIS://localhost/W3SVC/1/Root", strPhysical, strVirtual, out strError);

                // The check covers the case where Delete has already removed the empty folder. The
                // original is then moved back.
                if (Directory.Exists(strPhysical)) Directory.Delete(strPhysical);
                orgDir.MoveTo(strPhysical);

                return strError;

            }

            catch (Exception err)
            {
                return err.Message;
            }
        }

       /// <summary>
       /// Start a Windows Service
       /// </summary>
        public string StartService(string strserviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(strserviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                // Start throws if the service is already running, and WaitForStatus throws when
                // the timeout passes; both messages are returned.
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);

                return "";
            }
            catch (Exception err)
            {
                return err.Message;
            }
        }
        
        /// <summary>
        /// Stop a Windows Service
        /// </summary>
        public string StopService(string strserviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(strserviceName);  
            
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                // Stop throws if the service is not running or cannot stop, and a timeout waiting
                // for Stopped is returned as a message.
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                return "";
            }
            catch (Exception err)
            {
                return err.Message;
            }
        }


    }
}
