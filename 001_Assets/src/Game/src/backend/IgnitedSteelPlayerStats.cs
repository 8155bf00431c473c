using System;
using Steamworks;
using Steamworks.Data;
using UnityEngine;

namespace Backend
{
	/// <summary>
	///		Handle update of persistent player stats (Steam).
	/// </summary>
	public static class IgnitedSteelPlayerStats
	{
		/// <summary>
		/// Update the statistics containing the amount of runs started. This is not related to the amount of runs won.
		/// </summary>
		public static async void StartRun()
		{
			// Because the method is async void, callers cannot await it or catch the exception
			// rethrown below.
			try
			{
				Debug.LogWarning("[IgnitedSteelPlayerStats::StartRun] Registering run");

				// Does nothing when no Steam client is active.
				if (SteamClient.IsValid)
				{
					int runCount = SteamUserStats.GetStatInt("STAT_RUN_COUNT");
					// Read, increment, write. The leaderboard then receives the same count.
					runCount += 1;

					SteamUserStats.SetStat("STAT_RUN_COUNT", runCount);

					Debug.LogWarning($"[IgnitedSteelPlayerStats::StartRun] Run number: {runCount}");

					// Update the run count on the Steam leaderboard
					Leaderboard? leaderboard = await SteamUserStats.FindOrCreateLeaderboardAsync( "LB_RUN_COUNT", LeaderboardSort.Descending, LeaderboardDisplay.Numeric );
					if (leaderboard != null)
					{
						await leaderboard.Value.ReplaceScore(runCount);
					}

					// Stats are uploaded only after the leaderboard call has finished.
					SteamUserStats.StoreStats();
				}
			}
			catch (Exception)
			{
				Debug.LogError("[IgnitedSteelPlayerStats::StartRun] Encountered an error while updating player stats!");
				throw;
			}
		}

	}
}
