using System;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// Private and presence channels need an authorizer. Without one, subscribing fails with
	/// ChannelAuthorizerNotSet.
	/// </summary>
	enum ChannelType
	{
		Public,
		Private,
		Presence
	}

	/// <summary>
	/// WaitingToReconnect is a separate state from Disconnected, so the two can be told apart.
	/// </summary>
	public enum ConnectionState
	{
		Initialized,
		Connecting,
		Connected,
		Unavailable,
		Failed,
		Disconnecting,
		Disconnected,
		WaitingToReconnect
	}

	delegate void ConnectedEventHandler(object sender);
	delegate void ConnectionStateChangedEventHandler(object sender, ConnectionState state);
	delegate void ErrorEventHandler(object sender, PusherException error);
	delegate void MessageRecievedEventHandler(object sender, PusherEvent evt);
	
	delegate void MemberAddedEventHandler(Member member, object sender);
	/// <summary>
	/// Members are removed by user id, but are added with the full Member.
	/// </summary>
	delegate void MemberRemovedEventHandler(int userId, object sender);
	
	delegate void SubscriptionEventHandler(Channel sender);

	/// <summary>
	/// Codes from 4000 to 4999 come from the server and must keep their numeric values. Codes from
	/// 5000 to 5999 are raised locally.
	/// </summary>
	enum ErrorCode
	{
		/// <summary>
		/// Unknown error.
		/// WebSocket error codes are in the range 1000~1999
		/// </summary>
		Unkown = 0,

		/// <summary>
		/// Indicates an attempt to connect to a service using a path other than /app/. TLS connections are only supported at /app/, so if you’re connecting to the plaintext endpoint you should use /app/ instead.
		/// </summary>
		MustConnectOverSsl = 4000,

		/// <summary>
		/// No application exists for the specified app_id.
		/// </summary>
		ApplicationDoesNotExist = 4001,

		/// <summary>
		/// An application exists for the specified app_id but it has TLS connections forcibly disabled.
		/// </summary>
		ApplicationDisabled = 4003,

		/// <summary>
		/// Recieved when an application's maxiumum number of concurrent connections has been reached.The right time to alert the user is not now (modal alert boxes while loading a web page 
		/// aren’t nice). You can then try to reconnect later with an implementation of exponential backoff.
		/// Your account has a maximum number of concurrent connections. Once you're over that number, no new connections can be made: either those over the limit or after a connection attempt fails.
		/// If your app's connections come from new users, the right thing to do is alert them (this is a somewhat unusual case), but also to try reconnecting with exponential backoff.
		/// </summary>
		ApplicationOverConnectionQuota = 4004,

		/// <summary>
		/// The path used was not recognised. Web socket connections are only supported at /app/ and /apps/, so if you get this, check the URL.
		/// </summary>
		PathNotFound = 4005,

		/// <summary>
		/// Indicates that Pusher has closed the connection with this client in order to avoid overloading you or your users.
		/// </summary>
		ClientOverRateLimit = 4301,

		/// <summary>
		/// Indicates that the connection has failed; eg, the host name could not be resolved or the connection was refused.
		/// Local error codes are in the range 5000~5999.
		/// </summary>
		ConnectionFailed = 5000,

		/// <summary>
		/// Indicates a Subscription/Un-subscription request was attempted on a private or presence channel without and Authorizer being set.
		/// </summary>
		ChannelAuthorizerNotSet = 5001,

		/// <summary>
		/// Indicates an attempt to perform an action such as Bind/Unbind/Subscribe without being connect.Trying disconnecting and reconnecting.
		/// </summary>
		NotConnected = 5002,

		/// <summary>
		/// Indicates a failure to subscribe to the specified channel. 
		/// This can be for a myriad reason from network connectivity, authentication failure to the channel; 
		/// check the error message for more details.
		/// </summary>
		SubscriptionError = 5003,
	}

	/// <summary>
	/// The completion handler receives either an auth response or an Error.
	/// </summary>
	internal interface IAuthorizer
	{
		/// <summary>
		/// The socket id ties the authorization to this one connection.
		/// </summary>
		void Authorize(string channelName, string socketId, Action<PusherAuthResponse, Error> completionHandler);
	}
}
