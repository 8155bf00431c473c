using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IgnitedSteel.Host;

namespace IgnitedSteel.Tests
{
    /// <summary>Starts the game through the host's own boot code and plays input lines, in a new data folder each test.</summary>
    public sealed class Play
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens. The folder is fixed per Play, so
        /// every Start reboots onto the saves of the one before.
        /// </summary>
        public readonly string DataPath = Path.Combine(Path.GetTempPath(), "ignited-play-" + Guid.NewGuid().ToString("N"));
        public GameHost Host { get; private set; }

        // From the title, a first new run: its intro dialog to the end, then the hangar.
        public static readonly string[] ToHangar = new[] { "wait 120", "press Submit", "wait 60", "click MainMenuBehaviour.OnStartNewRunButton", "wait 70" }
            .Concat(Enumerable.Repeat(new[] { "press UIAccept", "wait 2" }, 34).SelectMany(pair => pair))
            .Concat(new[] { "wait 130", "click TutorialQuestion.NormalGame", "wait 30" }).ToArray();

        public Play Start(params string[] lines)
        {
            // A new host on the same DataPath makes a second Start a fresh boot that reads what
            // the last one saved.
            Host = new GameHost(DataPath);
            Host.Boot();
            return Do(lines);
        }

        public Play Do(params string[] lines)
        {
            foreach (string line in lines)
                Host.Execute(line, TextWriter.Null);
            return this;
        }

        public string Shown => string.Join("\n", Host.Show());

        /// <summary>
        /// This is set when the Play is built. WroteStats counts a file only if it was written
        /// after this moment.
        /// </summary>
        private readonly DateTime _begun = DateTime.UtcNow;

        /// <summary>Whether this play wrote the stats file of that name, where the game keeps them (AppPaths fixes the folder once a process).</summary>
        public bool WroteStats(string fileName)
        {
            string path = AppPaths.STREAMING_ASSETS_PATH + "/" + fileName;
            return File.Exists(path) && File.GetLastWriteTimeUtc(path) >= _begun;
        }

        /// <summary>What the lines printed (a click's answer, a show).</summary>
        public string Output(params string[] lines)
        {
            var output = new StringWriter();
            foreach (string line in lines)
                Host.Execute(line, output);
            return output.ToString();
        }
    }
}
