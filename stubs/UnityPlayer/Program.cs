// Stand-in for the Unity player: the host program that starts the game. It registers the scene builders
// (Scenes.cs), starts the game server stand-in, points GAME_SERVER_URL at it, loads the first scene (a
// GameObject with FirstSceneManager) and runs the frame loop.
//
//   dotnet run --project stubs/UnityPlayer -- [--frames N | --seconds S] [--input FILE] [--scene NAME]
//                                             [--level FILE [--runs N]] [--folder DIR ...] [--fast] [--no-server]
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace UnityPlayer
{
    public static class Program
    {
        private const string Usage =
            "usage: UnityPlayer [--frames N | --seconds S] [--input FILE] [--scene NAME] [--level FILE [--runs N]] [--folder DIR ...] [--fast] [--no-server]\n" +
            "  --frames N    frames to run (default 600, ten seconds at 60 frames a second)\n" +
            "  --seconds S   game seconds to run instead\n" +
            "  --input FILE  input script, one line a touch: <frame> click|down|move|up <x> <y> or <name/path>,\n" +
            "                <frame> key <KeyCode>, <frame> type <name/path> <text>\n" +
            "  --scene NAME  the scene to start in (default " + Player.FirstScene + ")\n" +
            "  --level FILE  a level file, for the scenes that start on a board (BoardScene: the AI tests it)\n" +
            "  --runs N      how many times the AI plays the --level file (default 1; 0: the input script plays)\n" +
            "  --folder DIR  a folder the level editor's tools work on, handed to their file browser in the order\n" +
            "                they ask (RandomLevelEditor), or the levels CheckIfLevelsHavePreGameBooster scans; repeatable\n" +
            "  --fast        do not keep frames to the clock\n" +
            "  --no-server   start no game server stand-in: the game finds its server down";

        public static int Main(string[] args)
        {
            int frames = 600;
            string input = null, scene = Player.FirstScene;
            bool fast = false, noServer = false;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--frames": frames = int.Parse(args[++i], CultureInfo.InvariantCulture); break;
                        case "--seconds": frames = Mathf.CeilToInt(float.Parse(args[++i], CultureInfo.InvariantCulture) / EngineHost.FrameTime); break;
                        case "--input": input = args[++i]; break;
                        case "--scene": scene = args[++i]; break;
                        case "--level": Player.LevelFile = Path.GetFullPath(args[++i]); break;
                        case "--runs": Scenes.LevelTestRuns = int.Parse(args[++i], CultureInfo.InvariantCulture); break;
                        case "--folder": Player.Folders.Add(Path.GetFullPath(args[++i])); break;
                        case "--fast": fast = true; break;
                        case "--no-server": noServer = true; break;
                        case "--help": Console.WriteLine(Usage); return 0;
                        default: throw new ArgumentException("unknown option " + args[i]);
                    }
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            Player.RegisterScenes();
            if (!EngineHost.HasScene(scene))
            {
                Console.Error.WriteLine("no scene " + scene);
                return 2;
            }
            // The server stand-in remembers no user from a run before, so the device starts each run anew too
            // (a new guest), unless GAME_DATA_DIR names its folder.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_DATA_DIR")))
            {
                Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "unityplayer-" + Guid.NewGuid().ToString("N")));
            }
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", noServer ? UnusedUrl() : StartGameServer());
            Player.Boot(scene, input != null ? File.ReadAllLines(input) : null);
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += (loaded, mode) =>
                Console.WriteLine("UnityPlayer: scene " + loaded.name + " loaded (" + mode + ") at frame " + Time.frameCount);
            EngineHost.PaceRealTime = !fast;
            EngineHost.Run(frames);
            Console.WriteLine("UnityPlayer: ran " + Time.frameCount + " frames, " + Time.time.ToString("0.00", CultureInfo.InvariantCulture)
                + " s of game time; scenes loaded: " + Player.LoadedScenes);
            EngineHost.Quit();
            StopGameServer();
            return 0;
        }

        private static GameServer.Server _server;

        /// <summary>The game server stand-in (stubs/GameServer) on a free port of 127.0.0.1; its base URL.</summary>
        private static string StartGameServer()
        {
            _server = GameServer.Server.Start();
            return _server.Url;
        }

        private static void StopGameServer() { _server?.Stop(); }

        /// <summary>An address of 127.0.0.1 where nothing listens.</summary>
        private static string UnusedUrl()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port;
        }
    }
}
