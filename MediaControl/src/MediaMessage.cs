namespace MediaControl
{
    /// <summary>
    /// The texts the player and the compressor dialog show. The original texts are lost; these
    /// are written plainly from their names.
    /// </summary>
    public class MediaMessage
    {
        public const string IDS_PLAY = "Play";
        public const string IDS_PAUSE = "Pause";
        public const string IDS_STOP = "Stop";
        public const string IDS_REWIND = "Rewind";
        public const string IDS_FORWARD = "Forward";
        public const string IDS_CUEIN = "Please set the cue in point first.";
        public const string IDS_CUEOUT = "Please set the cue out point first.";
        public const string IDS_AVIFILE = "Please give a name for the AVI file.";
        public const string IDS_CONVERTOK = "The AVI file has been exported.";
        public const string IDS_ERROR = "The player reported an error.";
        public const string IDS_MSMP4 = "Microsoft MPEG-4";
        public const string IDS_CVID = "Cinepak";
        public const string IDS_MSVIDEO = "Microsoft Video 1";
        public const string IDS_NOCOMPRESS = "No compression";
    }
}
