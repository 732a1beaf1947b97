// Stand-in for the Unity player: the host program that starts the game.
// It grows with the Unity stand-in: scene builders, the game server stand-in, the frame loop.
namespace UnityPlayer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return 0;
        }
    }
}
