/*
 * Checks the remote-host helpers against the local machine. uEnvironment on the loopback address
 * must report this machine's name. uDriveInfo must list drives, free space and folders for a
 * temporary directory holding two subfolders, which is removed afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using UniRemoteHost;

public class UniRemoteHostTests
{
    [Fact]
    public void ListsDrivesSubfoldersFreeSpaceAndMachineName()
    {
        string dir = Path.Combine(Path.GetTempPath(), "urh-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "Cam1"));
        Directory.CreateDirectory(Path.Combine(dir, "Cam2"));
        try
        {
            Assert.Equal(Environment.MachineName, new uEnvironment("127.0.0.1").uMachineName);
            uDriveInfo host = new uDriveInfo();
            // Of the drive roots that prefix the temp path, the longest is the most specific one
            // holding it, so ordering by length and taking the last picks that root.
            string drive = host.uGetDrives().Select(d => d.Name).Where(n => dir.StartsWith(n)).OrderBy(n => n.Length).Last();
            Assert.True(host.AvailableFreeSpace(drive) > 0);
            Assert.True(host.uDirectoryExist(dir));
            // The listing's folder order is not relied on; names are sorted before comparing.
            Assert.Equal(new[] { "Cam1", "Cam2" }, host.uDirectoryInfo(dir).GetDirectories().Select(d => d.Name).OrderBy(n => n));
        }
        finally { Directory.Delete(dir, true); }
    }
}
