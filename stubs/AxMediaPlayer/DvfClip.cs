// Clip file reader of the AxMediaPlayer stand-in (see AxMediaPlayer.cs).
//
// Clip file format read by the stand-ins (AxMediaPlayer and AxUniGraph); they decode no video.
// A recording is <name>.dvf with its picture <name>.jpg beside it (the program also copies a
// <name>.dvfh, which the stand-ins do not read).
// - The .dvf is plain text with one line per frame; empty lines are skipped.
// - Each line holds the frame's recording time, in a form DateTime.TryParse reads with the
//   invariant culture, e.g. "2026/12/14 15:30:00" or "2026-12-14 15:30:00.500". A line that is
//   not a time is a frame one second after the one before it (the first at 00:00:00 today).
// - The .jpg (optional) is the picture shown for every frame.
// Example, a clip of three frames one second apart:
//   2026/12/14 15:30:00
//   2026/12/14 15:30:01
//   2026/12/14 15:30:02
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace AxMEDIAPLAYERLib
{
    internal sealed class DvfClip
    {
        /// <summary>The recording time of each frame, in file order.</summary>
        public readonly List<DateTime> Frames = new List<DateTime>();

        /// <summary>The .jpg beside the clip, or null when there is none.</summary>
        public Bitmap Picture;

        /// <summary>
        /// Reads the clip; throws IOException (FileNotFoundException, ...) when the .dvf cannot be
        /// read.
        /// </summary>
        public static DvfClip Open(string strPath)
        {
            string strFile = LocalPath(strPath);
            DvfClip clip = new DvfClip();
            DateTime previous = DateTime.Today.AddSeconds(-1);
            foreach (string strLine in File.ReadAllLines(strFile))
            {
                string strText = strLine.Trim();
                if (strText == "")
                    continue;
                DateTime time;
                if (!DateTime.TryParse(strText, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out time))
                    time = previous.AddSeconds(1);
                clip.Frames.Add(time);
                previous = time;
            }
            string strPicture = Path.ChangeExtension(strFile, ".jpg");
            if (File.Exists(strPicture))
            {
                try
                {
                    // Copied, so the file is not held open.
                    using (FileStream fs = new FileStream(strPicture, FileMode.Open, FileAccess.Read))
                    using (Bitmap bmp = new Bitmap(fs))
                        clip.Picture = new Bitmap(bmp);
                }
                catch (ArgumentException)
                {
                    clip.Picture = null;
                }
            }
            return clip;
        }

        /// <summary>The time shown for a frame: "HH:mm:ss".</summary>
        public string FrameTime(int nIndex)
        {
            if (nIndex < 0 || nIndex >= Frames.Count)
                return "00:00:00";
            return Frames[nIndex].ToString("HH:mm:ss");
        }

        /// <summary>The clip's length, last frame time less the first: "HH:mm:ss".</summary>
        public string TotalTime()
        {
            if (Frames.Count == 0)
                return "00:00:00";
            TimeSpan span = Frames[Frames.Count - 1] - Frames[0];
            if (span < TimeSpan.Zero)
                span = TimeSpan.Zero;
            return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
        }

        /// <summary>
        /// The program's paths use backslashes; off Windows they are turned into this system's.
        /// </summary>
        public static string LocalPath(string strPath)
        {
            if (Path.DirectorySeparatorChar != '\\')
                return (strPath ?? "").Replace('\\', Path.DirectorySeparatorChar);
            return strPath ?? "";
        }
    }
}
