using System;
using Newtonsoft.Json;
using Pantheon;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Social and live events (001, issue 14): event timers, guilds, the inbox, deep links, sign-in.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class SocialTests
    {
        private static long Millis(DateTime time)
        {
            return new DateTimeOffset(time).ToUnixTimeMilliseconds();
        }

        [Fact]
        public void AnEventTimerCountsDownOnTheServersClockAndEndsWhenTheServerSaysTheEventHasEnded()
        {
            EngineHost.Reset();
            // The server's clock runs three hours ahead of this machine's.
            DateTime serverNow = DateTime.UtcNow.AddHours(3);
            PlayerClockManager clock = SingletonGameObject<PlayerClockManager>.Instance;
            clock.UpdateTimestamp(Millis(serverNow));
            var ladder = JsonConvert.DeserializeObject<PlayerLadderEvent>(
                "{\"eventId\":\"ladder1\",\"startTimeMillis\":" + Millis(serverNow.AddMinutes(-5)) + ",\"endTimeMillis\":" + Millis(serverNow.AddSeconds(90)) + ",\"regionId\":7}");
            var text = new GameObject("Countdown").AddComponent<Text>();
            int expired = 0;
            var timer = new EventTimer<PlayerLadderEvent>(text, ladder, text) { OnTimerExpired = () => expired++ };

            timer.StartTimer();
            EngineHost.Run(2);

            Assert.True(ladder.IsEventActive);
            Assert.Contains(text.text, new[] { "01:30", "01:29" });
            Assert.Equal(0, expired);

            // A later reply moves the server's clock past the event's end.
            clock.UpdateTimestamp(Millis(serverNow.AddSeconds(91)));
            EngineHost.Run(30);

            Assert.True(ladder.Expired);
            Assert.Equal(1, expired);
        }
    }
}
