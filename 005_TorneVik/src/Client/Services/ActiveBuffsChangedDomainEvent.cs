using System.Collections.Generic;
using TorneVik.Common;
using TorneVik.Common.Modules.Buffs;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// Raised by BuffsService when buffs start or end; the one instance is refilled for each raise.
	/// </summary>
	public class ActiveBuffsChangedDomainEvent : IDomainEvent
	{
		public List<UserBuffDto> BuffsActivated { get; } = new List<UserBuffDto>();
		public List<UserBuffDto> BuffsDeactivated { get; } = new List<UserBuffDto>();
	}
}
