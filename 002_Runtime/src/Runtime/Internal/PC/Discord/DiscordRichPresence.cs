/*
 * Collects rich presence values through chained builder calls and hands itself to DiscordManager
 * on Submit. Title, Description and Icon fill the state, the details and the large image key, and
 * StartTime records a start instant. The properties give values in the form
 * DiscordManager_Activity parses, with timestamps as Unix-seconds strings.
 */
using System;
using BraraVio.Unity.Runtime.Social;

namespace BraraVio.Unity.Runtime.Internal.PC.Discord
{
    internal class DiscordRichPresence : IRichPresence
    {
        private string _state;
        private string _details;
        private DateTimeOffset _startTimestamp;
        private bool _hasStartTimestamp;
        private DateTimeOffset _endTimestamp;
        private bool _hasEndTimestamp;
        private string _largeImageKey;
        private string _largeImageText;
        private string _smallImageKey;
        private string _smallImageText;
        private string _partyId;
        private int _partySize;
        private int _partyMax;
        private string _joinSecret;

        public string State => _state;
        public string Details => _details;
        /// <summary>
        /// Yields an empty string until StartTime is called, and UpdateActivity parses that to 0. A
        /// set time becomes whole Unix seconds, so 90 seconds after the epoch gives "90".
        /// </summary>
        public string StartTimestamp => _hasStartTimestamp ? _startTimestamp.ToUnixTimeSeconds().ToString() : "";
        public string EndTimestamp => _hasEndTimestamp ? _endTimestamp.ToUnixTimeSeconds().ToString() : "";
        public string LargeImage => _largeImageKey;
        public string LargeImageText => _largeImageText;
        public string SmallImage => _smallImageKey;
        public string SmallImageText => _smallImageText;

        /// <summary>
        /// Has no effect if Discord failed to initialize, because SetRichPresence returns early.
        /// </summary>
        public void Submit() { DiscordManager.SetRichPresence(this); }

        public IRichPresence Title(string title)
        {
            _state = title;
            return this;
        }

        public IRichPresence Description(string description)
        {
            _details = description;
            return this;
        }

        public IRichPresence Icon(string iconId)
        {
            _largeImageKey = iconId;
            return this;
        }

        public IRichPresence StartTime(DateTime startTime)
        {
            // DateTimeOffset takes its offset from the DateTime's Kind and treats Unspecified as
            // local time, so the resulting Unix seconds depend on that Kind.
            _startTimestamp = new DateTimeOffset(startTime);
            _hasStartTimestamp = true;
            return this;
        }
    }
}
