namespace TorneVik.Client.Services
{
	/// <summary>
	/// A channel that the game's server must authorise (IAuthorizer) before it is joined.
	/// </summary>
	class PrivateChannel : Channel
	{
		internal const string Prefix = "private-";

		public override ChannelType ChannelType
		{
			get { return ChannelType.Private; }
		}

		public PrivateChannel(string channelName, Pusher pusher)
			: base(channelName.StartsWith(Prefix) ? channelName : Prefix + channelName, pusher)
		{
		}
	}
}
