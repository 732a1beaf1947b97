using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace TorneVik.Ionic.Zip
{
	/// <summary>
	/// A zip archive read from a stream, its entries listed and extracted; the reading and
	/// inflating is done by System.IO.Compression.
	/// </summary>
	public class ZipFile : IEnumerable<ZipEntry>, IDisposable
	{
		private readonly ZipArchive _archive;
		private readonly List<ZipEntry> _entries;

		private ZipFile(ZipArchive archive)
		{
			_archive = archive;
			_entries = archive.Entries.Select(entry => new ZipEntry(entry)).ToList();
		}

		public static ZipFile Read(Stream zipStream)
		{
			return new ZipFile(new ZipArchive(zipStream, ZipArchiveMode.Read, true));
		}

		/// <summary>
		/// Writes every entry at the folder joined with its FileName, creating the folders on the
		/// way; a file that already exists there is not overwritten (an IOException is thrown). Where
		/// an entry's name leads is the caller's to check.
		/// </summary>
		public void ExtractAll(string path)
		{
			foreach (var entry in _archive.Entries)
			{
				var target = Path.Combine(path, entry.FullName);
				if (entry.FullName.EndsWith("/"))
				{
					Directory.CreateDirectory(target);
					continue;
				}
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				entry.ExtractToFile(target, false);
			}
		}

		public IEnumerator<ZipEntry> GetEnumerator()
		{
			return _entries.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose()
		{
			_archive.Dispose();
		}
	}

	/// <summary>
	/// One entry of a ZipFile; FileName is its path inside the archive, with forward slashes.
	/// </summary>
	public class ZipEntry
	{
		internal ZipEntry(ZipArchiveEntry entry)
		{
			FileName = entry.FullName;
		}

		public string FileName { get; }
	}
}
