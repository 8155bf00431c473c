using System;

namespace IgnitedSteel.Host
{
    /// <summary>Plays the Unity player's part: boots the game, then takes the player's input lines from standard input.</summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new GameHost(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH"));
            host.Boot();
            string line;
            while (!host.HasQuit && (line = Console.ReadLine()) != null)
                host.Execute(line, Console.Out);
            return 0;
        }
    }
}
