namespace TorneVik.Ionic.Zlib
{
	/// <summary>
	/// How hard a zip entry is compressed, as SetCompressionCallback answers it.
	/// </summary>
	public enum CompressionLevel
	{
		None = 0,
		BestSpeed = 1,
		Default = 6,
		BestCompression = 9
	}
}
