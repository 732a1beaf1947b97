/*
 * Supplies one lazily made Random, shared by all instances and seeded from current UTC epoch
 * milliseconds cast to int.
 */
using System;
using TorneVik.Common;

public class UnityRandomImpl : IRandom
{
	private static Random _random;
	public Random Random
	{
		get
		{
			if (_random == null)
			{
				_random = new Random((int)DateTime.UtcNow.EpochMs());
			}
			return _random;
		}
	}
}
