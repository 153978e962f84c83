// Stand-in for WDSvc.exe, the watchdog service that SYBEVIO2.0's Program.Main starts from its
// own folder when no copy runs (and kills before a staged database restore). The real watchdog
// watches the recording and control processes of a Windows installation; this plain stand-in
// only stays running, so the workstation finds it by its process name, and ends once no
// workstation process has been running for a few seconds.
using System;
using System.Diagnostics;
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
                idle = Process.GetProcessesByName("SYBEVIO2.0").Length > 0 ? 0 : idle + 1;
            }
        }
    }
}
