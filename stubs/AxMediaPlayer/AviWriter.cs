// AVI file writer of the AxMediaPlayer stand-in (see AxMediaPlayer.cs): the export of a clip
// range is written as a Motion-JPEG AVI (RIFF 'AVI ', one video stream 'MJPG', one JPEG per
// frame in the 'movi' list and an 'idx1' index), which common players open.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AxMEDIAPLAYERLib
{
    internal sealed class AviWriter : IDisposable
    {
        private FileStream m_Stream;
        private BinaryWriter m_Writer;
        private readonly List<int[]> m_Index = new List<int[]>();
        private long m_RiffSizePos, m_TotalFramesPos, m_LengthPos, m_MoviSizePos, m_MoviPos;

        public AviWriter(string strFile, int nWidth, int nHeight, int nFramesPerSecond)
        {
            m_Stream = new FileStream(strFile, FileMode.Create, FileAccess.Write);
            m_Writer = new BinaryWriter(m_Stream);
            if (nFramesPerSecond < 1)
                nFramesPerSecond = 1;

            FourCC("RIFF"); m_RiffSizePos = m_Stream.Position; m_Writer.Write(0); FourCC("AVI ");
            FourCC("LIST"); m_Writer.Write(192); FourCC("hdrl");
            // Main header
            FourCC("avih"); m_Writer.Write(56);
            m_Writer.Write(1000000 / nFramesPerSecond);
            m_Writer.Write(0);
            m_Writer.Write(0);
            m_Writer.Write(0x10);                  // AVIF_HASINDEX
            m_TotalFramesPos = m_Stream.Position; m_Writer.Write(0);
            m_Writer.Write(0);
            m_Writer.Write(1);                     // streams
            m_Writer.Write(0);
            m_Writer.Write(nWidth);
            m_Writer.Write(nHeight);
            m_Writer.Write(new byte[16]);
            // Stream header and format
            FourCC("LIST"); m_Writer.Write(116); FourCC("strl");
            FourCC("strh"); m_Writer.Write(56);
            FourCC("vids"); FourCC("MJPG");
            m_Writer.Write(0);
            m_Writer.Write((short)0); m_Writer.Write((short)0);
            m_Writer.Write(0);
            m_Writer.Write(1);                     // scale
            m_Writer.Write(nFramesPerSecond);      // rate
            m_Writer.Write(0);
            m_LengthPos = m_Stream.Position; m_Writer.Write(0);
            m_Writer.Write(0);
            m_Writer.Write(-1);
            m_Writer.Write(0);
            m_Writer.Write((short)0); m_Writer.Write((short)0); m_Writer.Write((short)nWidth); m_Writer.Write((short)nHeight);
            FourCC("strf"); m_Writer.Write(40);
            m_Writer.Write(40);
            m_Writer.Write(nWidth);
            m_Writer.Write(nHeight);
            m_Writer.Write((short)1);
            m_Writer.Write((short)24);
            FourCC("MJPG");
            m_Writer.Write(nWidth * nHeight * 3);
            m_Writer.Write(new byte[16]);
            // Frames
            FourCC("LIST"); m_MoviSizePos = m_Stream.Position; m_Writer.Write(0);
            m_MoviPos = m_Stream.Position; FourCC("movi");
        }

        public int FrameCount
        {
            get { return m_Index.Count; }
        }

        public void AddFrame(byte[] jpeg)
        {
            m_Index.Add(new int[] { (int)(m_Stream.Position - m_MoviPos), jpeg.Length });
            FourCC("00dc");
            m_Writer.Write(jpeg.Length);
            m_Writer.Write(jpeg);
            if (jpeg.Length % 2 == 1)
                m_Writer.Write((byte)0);
        }

        /// <summary>Writes the index and the sizes; the file is then complete.</summary>
        public void Close()
        {
            if (m_Writer == null)
                return;
            long moviEnd = m_Stream.Position;
            FourCC("idx1");
            m_Writer.Write(m_Index.Count * 16);
            foreach (int[] entry in m_Index)
            {
                FourCC("00dc");
                m_Writer.Write(0x10);              // AVIIF_KEYFRAME
                m_Writer.Write(entry[0]);
                m_Writer.Write(entry[1]);
            }
            long end = m_Stream.Position;
            Patch(m_RiffSizePos, (int)(end - 8));
            Patch(m_MoviSizePos, (int)(moviEnd - m_MoviPos));
            Patch(m_TotalFramesPos, m_Index.Count);
            Patch(m_LengthPos, m_Index.Count);
            m_Writer.Close();
            m_Writer = null;
            m_Stream = null;
        }

        public void Dispose()
        {
            Close();
        }

        private void Patch(long position, int value)
        {
            m_Stream.Position = position;
            m_Writer.Write(value);
        }

        private void FourCC(string strCode)
        {
            m_Writer.Write(Encoding.ASCII.GetBytes(strCode));
        }
    }
}
