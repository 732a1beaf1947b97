using TorneVik.Client.Services;
using TorneVik.Common;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The in-game economy through the game's own classes, against the game-server stand-in.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class EconomyTests
    {
        [Fact]
        public void TheXPManifestGivesTheLevelAnXPTotalReachesAndWhatEachLevelUpGrants()
        {
            using (var host = new ServicesHost())
            {
                host.SignUp("xp@example.com", "secret");
                // As TorneVikBootstrap registers it once the services are up.
                CommonServiceFactory.Register(new PantheonNetworkRequestFactory());
                var xp = new XPDataManager();
                XPDataManager loaded = null;
                Events.EventDelegate<XPDataManager.XPDataLoadedEvent> onLoaded = e => loaded = e.Manager;
                Events.Instance.AddListener(onLoaded);
                try
                {
                    xp.LoadLatestData();
                    Assert.True(ServicesHost.RunUntil(() => xp.DataReady));
                }
                finally
                {
                    Events.Instance.RemoveListener(onLoaded);
                }

                Assert.Same(xp, loaded);
                // The manifest's totals (0, 100, 250, 500) become the XP each level takes.
                Assert.Equal(1, xp.GetLevelForXP(99));
                Assert.Equal(2, xp.GetLevelForXP(100));
                Assert.Equal(3, xp.GetLevelForXP(499));
                Assert.Equal(150, xp.GetXPRequiredToReachNextLevel(2));
                Assert.Equal(4, xp.GetMaxLevel());
                Assert.Equal(new[] { "Gem", "Life" }, xp.GetLevelUpDataForLevel(3).Rewards);
                Assert.Equal(3, xp.GetLevelRequiredForCommodity("Life"));
                Assert.Equal(5, xp.GetLevelRequiredForCommodity("NoSuchReward"));
            }
        }
    }
}
