namespace Free_Movies_Box.Youtube
{
	/// <summary>
	///     Specifies the audio encoding of the video being downloaded.
	/// </summary>
	public enum AudioType
	{
		/// <summary>
		///     Advanced Audio Coding (AAC) encoding.
		/// </summary>
		Aac,

		/// <summary>
		///     MP3 encoding.
		/// </summary>
		Mp3,

		/// <summary>
		///     Vorbis encoding. This is a free and open source format.
		/// </summary>
		Vorbis,

		/// <summary>
		///     The audio encoding is not known.
		/// </summary>
		Unknown
	}
}
