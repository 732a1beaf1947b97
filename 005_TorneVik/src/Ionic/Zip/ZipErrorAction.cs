/*
 * Choices for handling zip errors and existing files on extraction.
 */
namespace TorneVik.Ionic.Zip
{
	public enum ZipErrorAction
	{
		Throw = 0,
		Skip,
		Retry,
		InvokeErrorEvent,
	}

	public enum ExtractExistingFileAction
	{
		Throw = 0,
		OverwriteSilently,
		DoNotOverwrite,
		InvokeExtractProgressEvent,
	}
}
