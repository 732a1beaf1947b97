using System.Linq;
using Pantheon.Common.Modules.Idle;
using TorneVik.Client.Services;
using TorneVik.Common;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The idle mode's classes against the game-server stand-in's idle routes, signed in through the
    /// client services as TorneVikBootstrap starts them.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class IdleTests
    {
        [Fact]
        public void TheIdleConfigAndTheRandomRewardDataLoadWithTheRunnersInUnlockOrderAndTheChestsInOrder()
        {
            using (var host = new ServicesHost())
            {
                host.SignUp("idle@example.com", "secret");
                CommonServiceFactory.Register(new PantheonNetworkRequestFactory());
                host.Server.State.IdleConfig.Runners.Reverse();
                host.Server.State.IdleConfig.Chests.Reverse();
                var loaded = 0;
                Events.EventDelegate<IdleModeDataManager.DataLoadedEvent> onLoaded = e => loaded++;
                Events.Instance.AddListener(onLoaded);

                var dataManager = new IdleModeDataManager();
                dataManager.LoadLatestData();
                Assert.True(ServicesHost.RunUntil(() => dataManager.DataReady));
                Events.Instance.RemoveListener(onLoaded);

                Assert.Equal(1, loaded);
                Assert.Equal(new[] { "Runner1", "Runner2", "Runner3" }, dataManager.GetRunnerConfig().Select(runner => runner.Key));
                Assert.Equal(new[] { 1, 2, 3 }, dataManager.GetIdleChestConfig().Select(chest => chest.Order));
                Assert.Equal(4, dataManager.GetRunnerConfigById("Runner1").Levels.Count());
                Assert.Equal(2, dataManager.GetRunnerIndexById("Runner3"));
                Assert.Equal(50, dataManager.GetRandomRewardConfig().RewardChance);
            }
        }
    }
}
