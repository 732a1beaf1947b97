using System;

namespace EvtaTix.Constants
{
    /// <summary>
    /// The servers' addresses: the environment variable GAME_SERVER_URL, when set, points every
    /// server the game calls at one host (the TorneVik services at its root, the transaction server
    /// under game/, the data and asset files under assets/); otherwise the named addresses are used.
    /// </summary>
    public static class ServerSettings
    {
        public static string Url(string namedUrl, string pathOnGameServerUrl)
        {
            string gameServerUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            if (string.IsNullOrEmpty(gameServerUrl))
            {
                return namedUrl;
            }

            gameServerUrl = gameServerUrl.TrimEnd('/');
            return pathOnGameServerUrl.Length > 0 ? gameServerUrl + "/" + pathOnGameServerUrl : gameServerUrl;
        }
    }
}
