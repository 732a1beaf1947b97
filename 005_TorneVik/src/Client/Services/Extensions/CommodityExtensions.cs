/*
 * Decides whether a commodity, or a collection of targets, applies to a device, defaulting to
 * DeviceInfo.Instance. A missing or empty target list applies everywhere; otherwise at least one
 * target must pass every filter.
 */
using System.Collections.Generic;
using System.Linq;
using TorneVik.Common;
using TorneVik.Common.Modules.Device;

namespace TorneVik.Client.Services.Extensions
{
	public static class CommodityExtensions
	{
		public static bool AppliesToThisDevice(this CommodityDto commodity, DeviceInfo device = null)
		{
			return commodity.Targets.AppliesToThisDevice(device);
		}
	}

	public static class TargetDtoExtensions
	{
		public static bool AppliesToThisDevice(this ICollection<TargetDto> initialTargets, DeviceInfo device = null)
		{
			DeviceInfo deviceInfo = device ?? DeviceInfo.Instance;
			var initialized = deviceInfo != null;

			// Null or empty targets mean no restriction, so the result is true.
			if (initialTargets == null || !initialTargets.Any())
			{
				return true;
			}

			// Each unset field (null, Unknown, "Unknown" bundle, Platform 999999) passes; a set
			// field passes only when device info exists and matches, with the minimum version
			// inclusive and the maximum exclusive.
			return initialTargets
				.Where(m => m.MinimumClientVersion == null || initialized && m.MinimumClientVersion <= deviceInfo.ClientVersion)
				.Where(m => m.MaximumClientVersion == null || initialized && m.MaximumClientVersion > deviceInfo.ClientVersion)
				.Where(m => m.Bundle == null || m.Bundle == "Unknown" || initialized && m.Bundle == deviceInfo.Bundle)
				.Where(m => m.Platform == Platform.Unknown || (int)m.Platform == 999999 || initialized && m.Platform == deviceInfo.Platform)
				.Where(m => m.Store == PlatformStore.Unknown || initialized && m.Store == deviceInfo.PlatformStore)
				.Any();
		}
	}
}
