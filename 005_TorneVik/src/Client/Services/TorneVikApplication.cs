/*
 * Exposes the Unity application's version string as a static property.
 */
using UnityEngine;

namespace TorneVik.Client.Services
{
	public static class TorneVikApplication
	{
		public static string Version{get{return Application.version;}}
	}
}
