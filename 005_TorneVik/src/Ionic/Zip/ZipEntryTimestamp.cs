/*
 * Bit flags, so timestamp formats combine, e.g. DOS | Unix is 5.
 */
using System;

namespace TorneVik.Ionic.Zip
{
	[Flags]
	public enum ZipEntryTimestamp
	{
		None = 0,
		DOS = 1,
		Windows = 2,
		Unix = 4,
		InfoZip1 = 8,
	}
}
