/*
 * Holds the debugger's version number as a constant string.
 */
using System;

using SRF;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SRDebugger {
	public static class VersionInfo {
		public const string Version = "1.4.9";
    }
}
