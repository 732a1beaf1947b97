using System.IO;
using TorneVik.Ionic.Zlib;

namespace TorneVik.Ionic.Zip
{
	public delegate Stream OpenDelegate(string entryName);
	public delegate void CloseDelegate(string entryName, Stream stream);
	public delegate void WriteDelegate(string entryName, Stream stream);

#if !NETCF
	public delegate CompressionLevel SetCompressionCallback(string localFileName, string fileNameInArchive);
#endif

}
