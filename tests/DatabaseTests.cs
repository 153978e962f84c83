/*
 * Checks that a fresh database set is split into five files with the expected tables and a seeded
 * admin login. It also checks that the upgrade runner applies only the script sections mapped to
 * its source version, and that the data classes and the uDBMain adaptor insert, load, update,
 * filter, page and serialise access correctly. Each test begins with DatabaseTestSetup.Create,
 * which gives it private copies of the databases and repoints the shared connection. Commands
 * reach uDBMain as uXML documents (SQLCommand, Table, Field, Return nodes), optionally with a bare
 * file name that picks a split database beside Basic. All classes join the Database collection, so
 * xUnit does not run them in parallel against the one connection and its isExecuting flag.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using TelvanorDB;
using UniDBAdaptor;
using UniXML;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Databases for tests, made by the database setup (DBSetup.exe, from the shipped Upgrade.sql)
    /// once per run in a temporary run folder. Create() copies them to a new temporary folder and
    /// points the shared connection (UniDBConn.Connection.Conn) at its Basic database; the split
    /// databases are then found beside it by their bare names (e.g. "D-ViewCamAlm.sdf").
    /// Test classes that use it share the "Database" collection, as the connection is shared.
    /// </summary>
    public static class DatabaseTestSetup
    {
        /// <summary>
        /// Folder of databases made by DBSetup; null until the first successful Made call, then
        /// reused for the rest of the process, so setup runs once per run.
        /// </summary>
        private static string s_Made;

        /// <summary>
        /// Each call makes a new folder of copies, so rows one test writes are not seen by the
        /// next. The connection is closed before its string is replaced. isExecuting is cleared so
        /// a flag left set by an earlier test (LoadRowsPagesTheRows sets it) cannot make the next
        /// caller wait. Returns the new DB folder; its parent is what RecordingsScreens uses as
        /// Root.
        /// </summary>
        public static string Create()
        {
            string made = Made();
            // The databases sit in a "DB" subfolder, which leaves the parent free for other test
            // files such as recordings and backups.
            string db = Path.Combine(Path.GetTempPath(), "sybevio-db-" + Guid.NewGuid().ToString("N"), "DB");
            Directory.CreateDirectory(db);
            // Only the .sdf files are copied; other output of the setup stays in the run folder.
            foreach (string file in Directory.GetFiles(made, "*.sdf"))
                File.Copy(file, Path.Combine(db, Path.GetFileName(file)));
            UniDBConn.Connection.Conn.Close();
            UniDBConn.Connection.Conn.ConnectionString = "Data Source='" + Path.Combine(db, "D-ViewCamBasic.sdf") + "'; LCID=1033;Password=''; Encrypt = TRUE;";
            UniDBConn.Connection.isExecuting = false;
            return db;
        }

        // Runs DBSetup.exe in a temporary run folder (bin/ with the assemblies it needs, DB/ made).
        private static string Made()
        {
            // Serialises the first setup. A second caller blocks here, then finds s_Made set and
            // returns it without running DBSetup again.
            lock (typeof(DatabaseTestSetup))
            {
                if (s_Made != null)
                    return s_Made;
                // The test output folder, which must hold every file listed below; File.Copy
                // throws on a missing one and fails the test that asked for a database.
                string bin = AppDomain.CurrentDomain.BaseDirectory;
                string root = Path.Combine(Path.GetTempPath(), "sybevio-setup-" + Guid.NewGuid().ToString("N"));
                string runBin = Path.Combine(root, "bin");
                Directory.CreateDirectory(runBin);
                foreach (string file in new[] { "DBSetup.exe", "UniSplitDB.dll", "UniDBAdaptor.dll", "UniDBConn.dll", "UniXML.dll", "System.Data.SqlServerCe.dll", "Upgrade.sql" })
                    File.Copy(Path.Combine(bin, file), Path.Combine(runBin, file));
                // Started through mono with the exe path in quotes, so a temporary path containing
                // spaces stays one argument.
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(runBin, "DBSetup.exe") + "\"");
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                start.RedirectStandardError = true;
                // MONO_IOMAP=all lets Mono match Windows-style path spellings (backslashes,
                // differing case) against the real file system.
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process setup = Process.Start(start))
                {
                    // Both streams are read before WaitForExit, and their text becomes the message
                    // of the exception below.
                    string output = setup.StandardOutput.ReadToEnd() + setup.StandardError.ReadToEnd();
                    setup.WaitForExit();
                    // On failure s_Made stays null, so the next call retries the whole setup in a
                    // new run folder.
                    if (setup.ExitCode != 0)
                        throw new InvalidOperationException("DBSetup.exe failed: " + output);
                }
                // Recorded only after a zero exit code.
                s_Made = Path.Combine(root, "DB");
                return s_Made;
            }
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection
    {
    }

    [Collection("Database")]
    public class UpgradeDBTests
    {
        /// <summary>
        /// Wraps raw SQL in a uXML document with one SQLCommand node under its root, the form the
        /// uDBMain SQL calls take.
        /// </summary>
        private static string Sql(string sql)
        {
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", sql);
            return xml.xml;
        }

        /// <summary>
        /// Probes by running a select. Any SqlCeException counts as "absent", so the table text may
        /// also carry a Where clause to test that a column exists. Other exception types are not
        /// caught.
        /// </summary>
        private static bool HasTable(string db, string table)
        {
            try
            {
                new uDBMain().ExecuteSQLReturnRows(Sql("Select * From " + table), db);
                return true;
            }
            catch (SqlCeException)
            {
                return false;
            }
        }

        [Fact]
        public void SetupSplitsTheDatabasesAndSeedsTheLogin()
        {
            // Five files are expected: Basic plus the four split databases.
            string db = DatabaseTestSetup.Create();
            foreach (string name in new[] { "Basic", "Alm", "Event", "Manual", "Schd" })
                Assert.True(File.Exists(Path.Combine(db, "D-ViewCam" + name + ".sdf")), name);

            // Each split database keeps its own tables and loses the others: user data stays in
            // Basic, alarm events and each video kind move out.
            Assert.True(HasTable("D-ViewCamBasic.sdf", "TblUser"));
            Assert.False(HasTable("D-ViewCamBasic.sdf", "TblAlarmEvent"));
            Assert.False(HasTable("D-ViewCamBasic.sdf", "TblSchdVideoData"));
            Assert.True(HasTable("D-ViewCamAlm.sdf", "TblAlmVideoData"));
            Assert.False(HasTable("D-ViewCamAlm.sdf", "TblDevice"));
            Assert.True(HasTable("D-ViewCamEvent.sdf", "TblAlarmEvent"));
            Assert.True(HasTable("D-ViewCamEvent.sdf", "TblAlarmListDetail"));
            Assert.False(HasTable("D-ViewCamEvent.sdf", "TblAlmVideoData"));
            Assert.True(HasTable("D-ViewCamManual.sdf", "TblManualVideoData"));
            Assert.False(HasTable("D-ViewCamManual.sdf", "TblUser"));
            Assert.True(HasTable("D-ViewCamSchd.sdf", "TblSchdVideoData"));
            Assert.False(HasTable("D-ViewCamSchd.sdf", "TblAlarmEvent"));
            // The split adds DeviceName to the video tables it keeps.
            Assert.True(HasTable("D-ViewCamAlm.sdf", "TblAlmVideoData Where DeviceName Is Null"));
            Assert.True(HasTable("D-ViewCamSchd.sdf", "TblSchdVideoData Where DeviceName Is Null"));

            // The setup seeds an Admin user whose password checks as "admin" and whose first group
            // has level 0.
            User admin = new User("Admin");
            Assert.True(admin.CheckPassword("admin"));
            UserGroups groups = new UserGroups(admin.IntOID);
            Assert.Equal(0, groups.Item(0).IntGroupLevel);
        }

        [Fact]
        public void UpgradeRunsTheSectionsOfItsVersionOnly()
        {
            // With SourceVersion "1.0", only the [Add] section runs: the "1.01" and "2.0" entries
            // do not match it, so key 91 is never inserted. Execute returns an empty string on
            // success.
            DatabaseTestSetup.Create();
            string script = Path.GetTempFileName();
            File.WriteAllLines(script, new[] {
                "[Version]", "1.01:Other", "1.0:Add", "2.0:Other", "[/Version]",
                "[Add]", "INSERT INTO TblFunction (FunctionKey, Remark) VALUES (90, 'Added')", "[/Add]",
                "[Other]", "INSERT INTO TblFunction (FunctionKey, Remark) VALUES (91, 'Other')", "[/Other]" });
            UpgradeDB.clsMain upgrade = new UpgradeDB.clsMain();
            upgrade.ScriptFile = script;
            upgrade.SourceVersion = "1.0";

            Assert.Equal("", upgrade.Execute());
            Assert.Equal("Added", new Function(90).StrRemark);
            // Loading a key with no row leaves the object zeroed rather than throwing.
            Assert.Equal(0, new Function(91).IntFunctionKey);
            // A failing command is reported, not thrown.
            Assert.NotEqual("", upgrade.Execute());
        }
    }

    [Collection("Database")]
    public class TelvanorDBTests
    {
        [Fact]
        public void DeviceRoundTripOnTheBasicDatabase()
        {
            // Save on a new Device inserts it and fills OID. Save on a loaded Device updates it:
            // the filter below finds exactly one row under the new name.
            DatabaseTestSetup.Create();
            Device device = new Device();
            device.DeviceName = "Gate";
            device.NetworkIP = "127.0.0.1";
            device.NetworkPort = 8080;
            device.DeviceKey = 61;
            device.Save();
            Assert.True(device.OID > 0);

            Device loaded = new Device(device.OID);
            Assert.Equal("Gate", loaded.DeviceName);
            Assert.Equal(8080, loaded.NetworkPort);
            loaded.DeviceName = "Back gate";
            loaded.Save();

            // Filter is set before Execute; the same list is executed again after Remove and comes
            // back empty.
            DeviceList list = new DeviceList();
            list.Filter = "DeviceName = 'Back gate'";
            list.Execute();
            Assert.Equal(1, list.Count);
            Assert.Equal(device.OID, list.Item(0).OID);

            loaded.Remove();
            list.Execute();
            Assert.Equal(0, list.Count);
        }

        [Fact]
        public void AlarmVideoRoundTripOnTheSplitDatabase()
        {
            // The row is added through the adaptor into the alarm database. The Return/ReturnField
            // node makes the reply carry the new OID.
            DatabaseTestSetup.Create();
            string alarmDB = "D-ViewCamAlm.sdf";
            uXML add = new uXML();
            add.ChildNodes.Item(0).AddNode("Table", "TblAlmVideoData");
            uNode field = add.ChildNodes.Item(0).AddNode("Field");
            field.AddNode("DeviceDetailOID", "5");
            field.AddNode("AlarmType", "MD");
            // Dates go in as the current culture's DateTime.ToString and are read back as DateTime
            // values.
            field.AddNode("StartTime", new DateTime(2026, 3, 4, 10, 0, 0).ToString());
            field.AddNode("EndTime", new DateTime(2026, 3, 4, 10, 0, 30).ToString());
            field.AddNode("VideoFileName", "clip.avi");
            field.AddNode("VideoFileSize", "1200");
            field.AddNode("Online", "T");
            add.ChildNodes.Item(0).AddNode("Return").AddNode("ReturnField", "OID");
            uXML added = new uXML(new uDBMain().uAddRow(add.xml, alarmDB));
            int oid = int.Parse(added.ChildNodes.Item(0).ChildNodes.Item("OID").Text);

            // The database name passed with the OID selects the split file to load from.
            AlmVideoData video = new AlmVideoData(oid, alarmDB);
            Assert.Equal(new DateTime(2026, 3, 4, 10, 0, 30), video.EndTime);
            video.VideoFileName = "moved.avi";
            video.Save();

            // The workstation's filter form: dates as yyyy/MM/dd HH:mm, both ends included.
            AlmVideoDataList list = new AlmVideoDataList();
            list.Filter = "DeviceDetailOID in (5) AND StartTime BETWEEN '2026/03/04 10:00' AND '2026/03/04 23:59:59'";
            list.Execute(alarmDB);
            Assert.Equal(1, list.Count);
            Assert.Equal("moved.avi", list.Item(0).VideoFileName);
            Assert.Contains("<OID>" + oid + "</OID>", list.ExecuteWithNoItem(alarmDB));
            // The range starts one minute after the clip's start, so BETWEEN excludes it and the
            // list is empty.
            list.Filter = "StartTime BETWEEN '2026/03/04 10:01' AND '2026/12/31 00:00'";
            list.Execute(alarmDB);
            Assert.Equal(0, list.Count);

            new AlmVideoData(oid, alarmDB).Remove();
            // A removed row loads back with OID 0.
            Assert.Equal(0, new AlmVideoData(oid, alarmDB).OID);
        }

        [Fact]
        public void NewOidsComeBackAndClearDeletesByFilter()
        {
            // Three holidays are saved: two for detail 7 and one for detail 8. Each Save fills
            // IntOID, and the new OIDs rise in save order.
            DatabaseTestSetup.Create();
            int[] oids = new int[3];
            for (int i = 0; i < 3; i++)
            {
                Holiday holiday = new Holiday();
                holiday.SMMDD = "0101";
                holiday.IntDeviceDetailOID = i == 2 ? 8 : 7;
                holiday.Save();
                oids[i] = holiday.IntOID;
            }
            Assert.True(oids[0] > 0 && oids[1] > oids[0] && oids[2] > oids[1]);
            Assert.Equal(8, new Holiday(oids[2]).IntDeviceDetailOID);

            HolidayList list = new HolidayList();
            list.Filter = "DeviceDetailOID = 7";
            // Clear deletes by the list's Filter: both detail-7 rows go. The filter is then
            // emptied so Execute lists what is left, only the detail-8 row.
            list.Clear();
            list.Filter = "";
            list.Execute();
            Assert.Equal(1, list.Count);
            Assert.Equal(oids[2], list.Item(0).IntOID);
        }

        [Fact]
        public void DeviceIOUpdatesItsOwnRow()
        {
            // Two rows with different DeviceDetailOID values; new DeviceIO(22) loads by that
            // value.
            DatabaseTestSetup.Create();
            foreach (int detail in new[] { 21, 22 })
            {
                DeviceIO io = new DeviceIO();
                io.DeviceDetailOID = detail;
                io.IOStatus = "0";
                io.IOType = "I";
                io.Save();
            }
            DeviceIO second = new DeviceIO(22);
            second.IOStatus = "1";
            // Saving the loaded row changes only detail 22's status; detail 21 keeps "0".
            second.Save();

            Assert.Equal("0", new DeviceIO(21).IOStatus);
            Assert.Equal("1", new DeviceIO(22).IOStatus);
        }

        [Fact]
        public void ScheduleRecordingNowIsFoundWithGetDate()
        {
            // The clip spans one hour before now to one hour after. The filter's GetDate() is
            // evaluated by the database, so the row matches at query time.
            DatabaseTestSetup.Create();
            uXML add = new uXML();
            add.ChildNodes.Item(0).AddNode("Table", "TblSchdVideoData");
            uNode field = add.ChildNodes.Item(0).AddNode("Field");
            field.AddNode("DeviceDetailOID", "3");
            field.AddNode("StartTime", DateTime.Now.AddHours(-1).ToString());
            field.AddNode("EndTime", DateTime.Now.AddHours(1).ToString());
            field.AddNode("VideoFileSize", "1");
            new uDBMain().uAddRow(add.xml, "D-ViewCamSchd.sdf");

            SchdVideoDataList list = new SchdVideoDataList();
            list.Filter = "DeviceDetailOID =3 AND StartTime <= GetDate() AND Endtime >= GetDate() AND VideoFileSize = 1 ";
            list.Execute("D-ViewCamSchd.sdf");
            Assert.Equal(1, list.Count);
        }
    }

    [Collection("Database")]
    public class UniDBAdaptorTests
    {
        /// <summary>
        /// Same SQLCommand wrapper as in UpgradeDBTests.
        /// </summary>
        private static string Sql(string sql)
        {
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", sql);
            return xml.xml;
        }

        [Fact]
        public void FailedCommandIsReportedAndTheNextCallRuns()
        {
            // A failing command throws SqlCeException, and the next call on the Basic database
            // still returns the seeded Admin user.
            DatabaseTestSetup.Create();
            Assert.Throws<SqlCeException>(() => new uDBMain().uExecuteSQL(Sql("Delete From TblNoSuchTable")));
            string rows = new uDBMain().ExecuteSQLReturnRows(Sql("Select UserID From TblUser"));
            Assert.Contains("<UserID>Admin</UserID>", rows);

            // TblUser exists only in Basic, so the same select against the event database throws.
            // A later call without a name goes back to Basic.
            Assert.Throws<SqlCeException>(() => new uDBMain().ExecuteSQLReturnRows(Sql("Select * From TblUser"), "D-ViewCamEvent.sdf"));
            Assert.Contains("Admin", new uDBMain().ExecuteSQLReturnRows(Sql("Select UserID From TblUser")));

            // A failed load on its own database leaves the shared connection open.
            uXML load = new uXML();
            load.ChildNodes.Item(0).AddNode("Table", "TblUser");
            Assert.Throws<SqlCeException>(() => new uDBMain().uLoadRow(load.xml, "D-ViewCamEvent.sdf"));
            Assert.Equal(System.Data.ConnectionState.Open, UniDBConn.Connection.Conn.State);
        }

        [Fact]
        public void LoadRowsPagesTheRows()
        {
            // Worked numbers: PageSize 5 and PageNo 4 give PageCount 4, with 3 rows on page 4. The
            // seeded table therefore holds 3×5 + 3 = 18 rows.
            DatabaseTestSetup.Create();
            uXML query = new uXML();
            query.ChildNodes.Item(0).AddNode("Table", "TblAlarmAction");
            query.ChildNodes.Item(0).AddNode("PageSize", "5");
            query.ChildNodes.Item(0).AddNode("PageNo", "4");
            uXML page = new uXML(new uDBMain().LoadRows(query.xml));
            Assert.Equal("4", page.ChildNodes.Item(0).ChildNodes.Item("PageCount").Text);
            Assert.Equal(3, page.ChildNodes.Item(0).ChildNodes.Item("TblAlarmAction").ChildNodes.Count);

            // A page past the end is refused, and the next call neither waits nor fails.
            query.ChildNodes.Item(0).ChildNodes.Item("PageNo").Text = "9";
            // Assert.Throws requires exactly System.Exception, not a subclass.
            Assert.Throws<Exception>(() => new uDBMain().LoadRows(query.xml));
            // If the refused call had left isExecuting set, this call would wait; the five-second
            // bound catches that.
            Stopwatch watch = Stopwatch.StartNew();
            Assert.Contains("Admin", new uDBMain().ExecuteSQLReturnRows(Sql("Select UserID From TblUser")));
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(5));

            // Of two callers, the second waits until the first is done with the connection.
            new uDBMain().IsExecuting();
            System.Threading.Tasks.Task<bool> second = System.Threading.Tasks.Task.Run(() => new uDBMain().IsExecuting());
            Assert.False(second.Wait(500));
            UniDBConn.Connection.isExecuting = false;
            Assert.True(second.Result);
            UniDBConn.Connection.isExecuting = false;
        }
    }
}
