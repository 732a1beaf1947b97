using System.Collections.Generic;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// Raised by UserService when a login, creation or auto-login has made a user current.
	/// </summary>
	public class UserLoggedInEvent : IDomainEvent
	{
		public DeviceUserDto User { get; }
		public bool FirstLoginForGame { get; }
		public InventoryAdjustmentDto FacebookConnectIncentives { get; }

		public UserLoggedInEvent(DeviceUserDto user, bool firstLoginForGame, InventoryAdjustmentDto facebookConnectIncentives)
		{
			User = user;
			FirstLoginForGame = firstLoginForGame;
			FacebookConnectIncentives = facebookConnectIncentives;
		}
	}

	/// <summary>
	/// Raised by UserService.Logout once the user and the disk cache are cleared.
	/// </summary>
	public class UserLoggedOutEvent : IDomainEvent
	{
	}

	/// <summary>
	/// Raised when the current user's details changed and were cached again.
	/// </summary>
	public class UserInfoUpdatedEvent : IDomainEvent
	{
		public DeviceUserDto User { get; }

		public UserInfoUpdatedEvent(DeviceUserDto user)
		{
			User = user;
		}
	}

	/// <summary>
	/// Raised when connecting Facebook earned the user inventory adjustments.
	/// </summary>
	public class UserReceivedFacebookConnectAwardsEvent : IDomainEvent
	{
		public List<LineItemAdjustmentDto> Adjustments { get; }

		public UserReceivedFacebookConnectAwardsEvent(List<LineItemAdjustmentDto> adjustments)
		{
			Adjustments = adjustments;
		}
	}

	/// <summary>
	/// Raised by UserService.Open with the server's answer (the push key among it).
	/// </summary>
	public class AppOpenEvent : IDomainEvent
	{
		public OpenResponse Response { get; }

		public AppOpenEvent(OpenResponse response)
		{
			Response = response;
		}
	}

	/// <summary>
	/// Raised first thing by TorneVikServices.ShutDown.
	/// </summary>
	public class ShutDownEvent : IDomainEvent
	{
	}
}
