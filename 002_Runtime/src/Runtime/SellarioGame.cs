/*
 * Static entry point that prepares the game for Steam or standalone, then routes Start, Update and
 * Dispose to whichever platform was registered. Prepare chooses its path from the spec. The later
 * calls choose from _platform, which only RegisterPlatform sets, so RegisterPlatform must run
 * before Start, Update or IsConsole dereference it.
 */
using System.Runtime.CompilerServices;
using BraraVio.Unity.Runtime.Internal;
using BraraVio.Unity.Runtime.Platform;
using UnityEngine;

namespace BraraVio.Unity.Runtime
{
  //This is the entry-point for this assembly.
  public static class SellarioGame
  {
    private static SellarioGameSpec _spec;

    private static IPlatform _platform;

    public static void Prepare(SellarioGameSpec spec)
    {
      _spec = spec;

      if (_spec.Steam.Enabled)
      {
        // If Steam preparation returns false, standalone preparation runs instead, so enabling
        // Steam in the spec does not guarantee a Steam platform.
        if (!MbsGameSteam.Prepare(spec))
          SellarioGameStandalone.Prepare(spec);
      }
      else
        SellarioGameStandalone.Prepare(spec);
    }

    public static void Start()
    {
      if (_platform.Id == PlatformId.Steam)
        MbsGameSteam.Start();
      else
        SellarioGameStandalone.Start();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void Update()
    {
      if (_platform.Id == PlatformId.Steam)
        MbsGameSteam.Update();
      else
        SellarioGameStandalone.Update();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void Dispose()
    {
      // The property pattern is false for a null _platform, so Dispose takes the standalone path
      // instead of throwing.
      if (_platform is {Id: PlatformId.Steam})
        MbsGameSteam.Dispose();
      else
        SellarioGameStandalone.Dispose();
    }

    public static void SanityCheck()
    {

    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static SellarioGameSpec GetSpec()
    {
      return _spec;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static IPlatform GetPlatform()
    {
      return _platform;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsConsole()
    {
      return _platform.IsConsole;
    }
    
    internal static void RegisterPlatform(IPlatform platform)
    {
      _platform = platform;
    }
  }
}
