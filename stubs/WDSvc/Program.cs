// Stand-in for WDSvc.exe, the watchdog service that SYBEVIO2.0's Program.Main starts from its
// own folder when no copy runs (and kills before a staged database restore). The real watchdog
// watches the recording and control processes of a Windows installation; this plain stand-in
// only stays running while a workstation runs, and ends once none has been running for a few
// seconds. Under Mono another process's name is "mono", so the workstation is also looked for
// by its command line (/proc/*/cmdline).
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace WDSvc
{
    static class Program
    {
        static void Main()
        {
            int idle = 0;
            while (idle < 3)
            {
                Thread.Sleep(2000);
                idle = WorkstationRuns() ? 0 : idle + 1;
            }
        }

        static bool WorkstationRuns()
        {
            if (Process.GetProcessesByName("SYBEVIO2.0").Length > 0)
                return true;
            if (!Directory.Exists("/proc"))
                return false;
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                try
                {
                    if (File.ReadAllText(Path.Combine(dir, "cmdline")).Contains("SYBEVIO2.0.exe"))
                        return true;
                }
                catch (Exception)
                {
                }
            }
            return false;
        }
    }
}
