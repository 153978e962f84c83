// Database setup: the example of UpgradeDB and UniSplitDB. When the databases are missing it makes
// them in DB\ beside the run folder (StartupPath\..\DB): an empty Basic database, then the shipped
// script Upgrade.sql run from SourceVersion 0.0 (the tables, the seed rows, then {SplitDB}, which
// makes the alarm, event, manual and schedule databases). Run it from the run folder's bin:
//   MONO_IOMAP=all mono run/bin/DBSetup.exe
using System;
using System.IO;
using System.Reflection;

namespace UpgradeDB
{
    public class DBSetup
    {
        public static int Main(string[] args)
        {
            string strBin = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string strDB = Path.GetFullPath(Path.Combine(strBin, Path.Combine("..", "DB")));
            string strBasic = Path.Combine(strDB, "D-ViewCamBasic.sdf");
            if (File.Exists(strBasic))
            {
                Console.WriteLine("The databases are in " + strDB + " already.");
                return 0;
            }

            // An empty file is an empty database for the SQL Server Compact stand-in (SQLite).
            Directory.CreateDirectory(strDB);
            File.Create(strBasic).Close();

            clsMain oUpgrade = new clsMain();
            oUpgrade.ScriptFile = Path.Combine(strBin, "Upgrade.sql");
            oUpgrade.SourceVersion = "0.0";
            string strError = oUpgrade.Execute();
            UniDBConn.Connection.Conn.Close();
            // The split finds the Basic database through a backslash path, which Mono resolves
            // only with MONO_IOMAP=all; without it the split is skipped and no split database made.
            if (strError == "" && !File.Exists(Path.Combine(strDB, "D-ViewCamAlm.sdf")))
                strError = "the split databases were not made (run with MONO_IOMAP=all)";
            if (strError != "")
            {
                foreach (string strFile in Directory.GetFiles(strDB, "D-ViewCam*.sdf"))
                    File.Delete(strFile);
                Console.Error.WriteLine("Database setup failed: " + strError);
                return 1;
            }
            Console.WriteLine("The databases are made in " + strDB + ".");
            return 0;
        }
    }
}
