/*
 * Zip encryption choices; Unsupported is 4, leaving 2 and 3 unused.
 */
namespace TorneVik.Ionic.Zip
{
	public enum EncryptionAlgorithm
	{
		None = 0,
		PkzipWeak,
		Unsupported = 4
	}
}
