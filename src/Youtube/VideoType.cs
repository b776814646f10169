namespace Free_Movies_Box.Youtube
{
    /// <summary>
    /// Specifies the type of <see cref="VideoInfo"/>.
    /// </summary>
    public enum VideoType
    {
        /// <summary>
        /// A video for playback on mobile devices (3GP).
        /// </summary>
        Mobile,
        /// <summary>
        /// A video with a SWF extension.
        /// </summary>
        Flash,
        /// <summary>
        /// MPEG4 video.
        /// </summary>
        Mp4,
        /// <summary>
        /// WebM (VP8, Vorbis) video.
        /// </summary>
        WebM,
        /// <summary>
        /// Used when the video format does not match any of the known types.
        /// </summary>
        Unknown
    }
}
