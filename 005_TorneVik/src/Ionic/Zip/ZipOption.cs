/*
 * Default and Never share value 0, so they compare equal.
 */
namespace TorneVik.Ionic.Zip
{
	public enum Zip64Option
	{
		Default = 0,
		Never = 0,
		AsNecessary = 1,
		Always
	}

	public enum ZipOption
	{
		Default = 0,
		Never = 0,
		AsNecessary = 1,
		Always
	}

}
