/*
 * Social backend for standalone builds with only basic features. Each RichPresence call returns a
 * fresh Discord presence builder. Clearing presence and disposing do nothing, and remote play
 * invites report false.
 */
using BraraVio.Unity.Runtime.Internal.PC.Discord;
using BraraVio.Unity.Runtime.Social;
using BraraVio.Unity.Runtime.Users;

namespace BraraVio.Unity.Runtime.Internal.PC.Standalone
{
    internal class StandaloneSocial : IPlatformSocial
    {
        public SellarioSocial.Features SupportedFeatures => SellarioSocial.Features.Basic;

        public void Dispose() { }

        public IRichPresence RichPresence() { return new DiscordRichPresence(); }
        public void ClearRichPresence() { }

        //Remote Play
        public bool SendRemotePlayInvite(UserData user) { return false; } //NO remote play on standalone
    }
}
