/*
 * Zip compression methods, numbered as in the zip format.
 */
namespace TorneVik.Ionic.Zip
{
	public enum CompressionMethod
	{
		None = 0,
		Deflate = 8,
	}
}
