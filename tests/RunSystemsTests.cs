using System;
using System.IO;
using System.Linq;
using IgnitedSteel.Host;
using RunSystems;
using Xunit;

namespace IgnitedSteel.Tests
{
    /// <summary>The run's systems written for the build, over the prefab registry of a started game.</summary>
    public class RunSystemsTests
    {
        public RunSystemsTests()
        {
            var host = new GameHost(Path.Combine(Path.GetTempPath(), "ignited-run-" + Guid.NewGuid().ToString("N")));
            host.Boot();
            host.Execute("wait 60", TextWriter.Null);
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
            resumed.PrepareForAct(1);
            var rest = layouts.Skip(2).Select(_ => resumed.PopDestroyEnemy()).ToList();
            Assert.Equal(rest, layouts.Skip(2).Select(_ => queue.PopDestroyEnemy()));
            Assert.Equal(layouts.OrderBy(id => id), dealt.Concat(rest).OrderBy(id => id));
        }
    }
}
