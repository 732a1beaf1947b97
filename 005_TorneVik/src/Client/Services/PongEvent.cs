/*
 * Names the Pusher pong event as a constant.
 */
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    internal class PongEvent
    {
        public const string EventName = "pusher:pong";
    }
}
