namespace MediaControl
{
    /// <summary>
    /// One entry of frmCompressor's format list: the text shown, the codec's four-character code
    /// handed to ConvertAVI, and whether and in which range its quality can be set.
    /// </summary>
    public class CompressItem
    {
        private string m_szDisplay;
        private string m_szValue;
        private bool m_bQualityEnable;
        private int m_nQualityStart;
        private int m_nQualityEnd;
        private int m_nQuality;

        public CompressItem(string szDisplay, string szValue, bool bQualityEnable, int nQualityStart, int nQualityEnd, int nQuality)
        {
            m_szDisplay = szDisplay;
            m_szValue = szValue;
            m_bQualityEnable = bQualityEnable;
            m_nQualityStart = nQualityStart;
            m_nQualityEnd = nQualityEnd;
            m_nQuality = nQuality;
        }

        public string Display
        {
            get { return m_szDisplay; }
        }

        public string Value
        {
            get { return m_szValue; }
        }

        public bool QualityEnable
        {
            get { return m_bQualityEnable; }
        }

        public int QualityStart
        {
            get { return m_nQualityStart; }
        }

        public int QualityEnd
        {
            get { return m_nQualityEnd; }
        }

        public int Quality
        {
            get { return m_nQuality; }
        }
    }
}
