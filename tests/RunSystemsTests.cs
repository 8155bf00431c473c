using System.Linq;
using RunSystems;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>The run's systems written for the build, over the prefab registry of a started game.</summary>
    public class RunSystemsTests
    {
        public RunSystemsTests()
        {
            new Play().Start("wait 60");
        }

        [Fact]
        public void TheLevelQueueDealsEachLayoutOfTheActOnceAndResumesFromItsSave()
        {
            var queue = new RunLevelLayoutQueue();
            queue.PrepareForAct(1);
            var layouts = RepresentationPool.instance.GetLevelLayoutList(RunNodeTypeCombat.ObjectiveType.DestroyAll, 1);
            Assert.NotEmpty(layouts);

            // Saved halfway through a round, the queue goes on with the same layouts, each once.
            var dealt = layouts.Take(2).Select(_ => queue.PopDestroyEnemy()).ToList();
            var resumed = new RunLevelLayoutQueue();
            resumed.Deserialize(queue.Serialize());
            // PrepareForAct runs again after Deserialize, and it must keep the layouts already
            // dealt.
            resumed.PrepareForAct(1);
            var rest = layouts.Skip(2).Select(_ => resumed.PopDestroyEnemy()).ToList();
            // The original queue and the resumed one must deal the remaining layouts in the same
            // order.
            Assert.Equal(rest, layouts.Skip(2).Select(_ => queue.PopDestroyEnemy()));
            // Sorted, everything dealt equals the act's list, so each layout came out exactly
            // once.
            Assert.Equal(layouts.OrderBy(id => id), dealt.Concat(rest).OrderBy(id => id));
        }
    }
}
