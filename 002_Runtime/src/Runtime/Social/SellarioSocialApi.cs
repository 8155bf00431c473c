/*
 * Defines platform social features: a fluent rich-presence builder whose setters return the
 * builder so calls chain until Submit, plus clearing presence and sending remote-play invites.
 */
using System;
using BraraVio.Unity.Runtime.Users;

namespace BraraVio.Unity.Runtime.Social
{
    public interface IRichPresence
    {
        void Submit();
        IRichPresence Title(string title);
        IRichPresence Description(string description);
        IRichPresence Icon(string iconId);
        IRichPresence StartTime(DateTime startTime);
    }

    internal interface IPlatformSocial
    {
        SellarioSocial.Features SupportedFeatures { get; }

        IRichPresence RichPresence();
        void ClearRichPresence();

        bool SendRemotePlayInvite(UserData user);
    }
}
