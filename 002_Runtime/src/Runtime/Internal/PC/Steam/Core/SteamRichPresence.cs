/*
 * Steam rich presence builder: Title immediately sets the "ignited_title" key and returns itself
 * for chaining, Submit sets "steam_display" to "#DisplayTitle", and the other setters do nothing.
 */
using System;
using BraraVio.Unity.Runtime.Social;
using Steamworks;


namespace ZaltaVio.Runtime.Internal.PC.Steam.Core
{
  internal class SteamRichPresence : IRichPresence
  {
    public void Submit()
    {
      SteamFriends.SetRichPresence("steam_display", "#DisplayTitle");
    }

    public IRichPresence Title(string title)
    {
      SteamFriends.SetRichPresence("ignited_title", title);
      return this;
    }
    public IRichPresence Description(string description) { return this; }
    public IRichPresence Icon(string iconId) { return this; }
    public IRichPresence StartTime(DateTime startTime) { return this; }
  }
}
