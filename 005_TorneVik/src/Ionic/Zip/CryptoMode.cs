/*
 * Direction of a zip crypto operation: encrypt or decrypt.
 */
namespace TorneVik.Ionic.Zip
{
	internal enum CryptoMode
	{
		Encrypt,
		Decrypt,

	}
}
