/*
 * A channel subtype that reports its type as public and adds no other behavior.
 */
namespace TorneVik.Client.Services
{
    class PublicChannel : Channel
    {
        public override ChannelType ChannelType
        {
            get { return ChannelType.Public; }
        }

        public PublicChannel(string channelName, Pusher pusher):base(channelName,pusher){}
    }
}
