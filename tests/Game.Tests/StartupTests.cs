using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start-up chain (001): the phase tracker StartupManager waits on.
    /// </summary>
    public class StartupTests
    {
        private enum Phase
        {
            ConnectionTest,
            Authentication,
            GameVariables,
        }

        [Fact]
        public void ThePhaseTrackerCompletesOnceAndOnlyWhenEveryPhaseIsMarked()
        {
            int completions = 0;
            var marked = new List<Phase>();
            var tracker = new CompletionTracker<Phase>(() => completions++);
            tracker.OnPhaseCompleted = marked.Add;

            tracker.MarkConditionComplete(Phase.GameVariables);
            tracker.MarkConditionComplete(Phase.ConnectionTest);
            // A phase marked twice counts once, so the tracker still waits for Authentication.
            tracker.MarkConditionComplete(Phase.ConnectionTest);

            Assert.Equal(0, completions);
            Assert.False(tracker.AllConditionsMet);
            Assert.Equal(new[] { Phase.GameVariables, Phase.ConnectionTest }, marked);

            tracker.MarkConditionComplete(Phase.Authentication);
            tracker.MarkConditionComplete(Phase.Authentication);

            Assert.Equal(1, completions);
            Assert.True(tracker.AllConditionsMet);
            Assert.Equal(100f, tracker.PercentPhasesComplete);
        }
    }
}
