/*
 * Where a zip entry's content comes from.
 */
namespace TorneVik.Ionic.Zip
{
	public enum ZipEntrySource
	{
		None = 0,
		FileSystem,
		Stream,
		ZipFile,
		WriteDelegate,
		JitStream,
		ZipOutputStream,
	}

}
