using System.Globalization;
using System.Threading;

namespace SYBEVIO2._0
{
    /// <summary>
    /// Start-up helpers of the workstation: Program.Main makes one and, in local mode, calls
    /// SetLanguage before any form is created.
    /// </summary>
    public class UniCommon
    {
        public UniCommon()
        {
        }

        /// <summary>
        /// Sets the UI culture of the calling thread from the DefaultLanguage setting ("en-US",
        /// "zh-TW" or "zh-CN"), so forms and messages load the resources of that language.
        /// </summary>
        public void SetLanguage()
        {
            Thread.CurrentThread.CurrentUICulture =
                new CultureInfo(Properties.Settings.Default.DefaultLanguage);
        }
    }
}
