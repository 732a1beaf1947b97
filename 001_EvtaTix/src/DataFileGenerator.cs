/*
 * Base class for generators of data files. Subclasses supply the data path and name. This class
 * fixes the suffix strings and the .bytes extension, and computes a file's MD5 digest as Base64.
 */
using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;

public abstract class DataFileGenerator<DataType>
{
	protected bool VerboseLog = false;

	protected abstract string GetDataPath();

	protected abstract string GetDataName();

	protected string VersionFileSuffix
	{
		get { return "Hashes"; }
	}

	protected string FileExtension
	{
		get { return ".bytes"; }
	}

	protected string PropertyFileSuffix
	{
		get { return "Properties"; }
	}

	protected string CalculateMD5ForFile(string filePath)
	{
		using (var md5 = MD5.Create())
		{
			using (var stream = File.OpenRead(filePath))
			{
				// Hashes the whole file read as a stream; this throws if the file cannot be
				// opened.
				return Convert.ToBase64String(md5.ComputeHash(stream));
			}
		}
	}

	protected void DebugLogIfVerbose(string log)
	{
		if (VerboseLog)
		{
		}
	}
};
