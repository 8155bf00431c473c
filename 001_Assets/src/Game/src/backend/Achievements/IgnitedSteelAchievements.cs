#region

using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BraraVio.Unity.Runtime.Achievements;
using BraraVio.Unity.Runtime.Common.Logging;
using Tutorial;

#endregion

namespace Backend
{
	/// <summary>
	///   This static class handles the backend part of the Achievements System.<br />
	///   It should NEVER access the front-end to perform any achievement logic about prefabs, meshes,
	///   sprites or anything like this. <b>Keep it backend only!</b>
	/// </summary>
	public static class IgnitedSteelAchievements
	{
		public const int NULL_CODE_PS4			= -1;
		public const uint NULL_CODE_XBOX		= 0;

		/// <summary>
		/// Keyed by each achievement's ID. Stays null until Init runs, so every member that reads
		/// it throws before then.
		/// </summary>
		private static Dictionary<string, Achievement>	_achievements;
		/// <summary>
		/// IDs unlocked but not yet shown to the player. Saved and restored through
		/// IgnitedSteelSaves.
		/// </summary>
		private static HashSet<string>					_achievementsShowingForFirstTime;



		/// <summary>
		/// Must run before RegisterAchievements and any lookup. Calling it again rebuilds both
		/// collections and drops the pending first-time IDs.
		/// </summary>
		public static void Init()
		{
			_achievements = new Dictionary<string, Achievement>();
			_achievementsShowingForFirstTime = new HashSet<string>();


			// RegisterAchievements returns IDs in dictionary enumeration order, which Dictionary
			// does not promise to match the order of this list.
			InitAchievement(new AchievementFirstRunLost());
			InitAchievement(new AchievementBuyModule());
			InitAchievement(new AchievementAcceptContract());
			InitAchievement(new AchievementCompleteContract());
			InitAchievement(new AchievementReachFirstBoss());
			InitAchievement(new AchievementKillFirstBoss());
			InitAchievement(new AchievementKillFirstBossNoDeaths());
			InitAchievement(new AchievementReachSecondBoss());
			InitAchievement(new AchievementKillSecondBoss());
			InitAchievement(new AchievementKillSecondBossNoDeaths());
			InitAchievement(new AchievementReachFinalBoss());
			InitAchievement(new AchievementKillFinalBoss());
			InitAchievement(new AchievementFinalBossEpicKill());
			InitAchievement(new AchievementCompleteRunNoDeath());
			InitAchievement(new AchievementPlay5Runs());
			InitAchievement(new AchievementNoAttackFlee());
			InitAchievement(new AchievementDoublekill());
			InitAchievement(new AchievementTriplekill());
			InitAchievement(new Achievement4Multikill());
			InitAchievement(new AchievementMassiveDamage());
			InitAchievement(new AchievementOverheatMechs());
			InitAchievement(new AchievementAllMechsOverheated());
			InitAchievement(new AchievementCoolDown());
			InitAchievement(new AchievementOverheat250Enemies());
			InitAchievement(new AchievementWalk500Tiles());
			InitAchievement(new AchievementShotgunAttract());
			InitAchievement(new AchievementMaxLevelPilot());
			InitAchievement(new AchievementMaxLevelAllPilots());
			InitAchievement(new Achievement3ActiveRewards());
			InitAchievement(new AchievementCompleteContractsMultipleRuns());
			InitAchievement(new AchievementThirdActNoStore());
			InitAchievement(new AchievementKill50InRun());
			InitAchievement(new AchievementKill100());
			InitAchievement(new AchievementKill100Adjacents());
			InitAchievement(new AchievementKill250Adjacents());
			InitAchievement(new AchievementKill500());
			InitAchievement(new AchievementKillAllEnemiesOnce());
			InitAchievement(new AchievementUse30000CreditsInStore());
			InitAchievement(new Achievement100000Credits());
			InitAchievement(new Achievement50Events());
			InitAchievement(new Achievement30000HeatDamage());
			InitAchievement(new AchievementCool40000());
			InitAchievement(new AchievementDestroy50Cities());
			InitAchievement(new AchievementBeatGameIgret());
			InitAchievement(new AchievementBeatGameSam());
			InitAchievement(new AchievementBeatGameAliyah());
			InitAchievement(new AchievementBeatGameHayase());
			InitAchievement(new AchievementBeatGameLiuMin());
			InitAchievement(new AchievementBeatGameMarco());
			InitAchievement(new AchievementBeatGameAda());
			InitAchievement(new AchievementBeatGameNoah());
			InitAchievement(new AchievementBeatGameSilver());
			InitAchievement(new AchievementBeatGameEdi());
			InitAchievement(new AchievementBeatGameIsaac());
			InitAchievement(new AchievementBeatGameHidachi());
			InitAchievement(new AchievementBeatGameNGPDoubleHeat());
			InitAchievement(new AchievementBeatGameNGPHigherPrices());
			InitAchievement(new AchievementBeatGameNGPMoreEnemies());
			InitAchievement(new AchievementBeatGameNGPExtraEnemyHealth());
			InitAchievement(new AchievementBeatGameNGPLessRepair());
			InitAchievement(new AchievementBeatGameNGPAtLeast3Modifiers());
			InitAchievement(new AchievementUnlockAllPacks());
			InitAchievement(new AchievementSomePilots());
			InitAchievement(new AchievementUnlockAllPilots());
			InitAchievement(new AchievementCompleteEventChain());
			InitAchievement(new AchievementUnlockAllModules());
			InitAchievement(new AchievementUnlockAllAchievements());
		}



		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		private static void InitAchievement( Achievement ach )
		{
			// Dictionary.Add throws on a duplicate key, so every registered achievement needs a
			// distinct ID.
			_achievements.Add(ach.ID, ach);
		}

		public static AchievementId[] RegisterAchievements()
		{
			// The array length equals the number of registered achievements. An empty registry
			// gives an empty array.
			var toRet = new AchievementId[_achievements.Count];
			int index = 0;
			foreach ( KeyValuePair<string, Achievement> pair in _achievements )
			{
				toRet[index++] = pair.Value.AchievementId;
			}
			return toRet;
		}

		/// <summary>
		///   Gets whether an achievement with <paramref name="id" /> is unlocked or not.
		/// </summary>
		/// <param name="id"> Achievement ID to check. </param>
		/// <returns> <c> True </c> if the achievement is unlocked, <c> False </c> otherwise. </returns>
		[MethodImpl( MethodImplOptions.AggressiveInlining)]
		public static bool IsUnlocked( string id )
		{
			// An unknown ID returns false instead of throwing.
			return _achievements.TryGetValue( id, out Achievement ach) && IsUnlocked( ach);
		}

		/// <summary>
		///   Gets whether an achievement is unlocked or not.
		/// </summary>
		/// <param name="ach"> Achievement to check. </param>
		/// <returns> <c> True </c> if the achievement is unlocked, <c> False </c> otherwise. </returns>
		[MethodImpl( MethodImplOptions.AggressiveInlining)]
		public static bool IsUnlocked( Achievement ach )
		{
			// Unlock state is held by SellarioAchievements, not by this class.
			return SellarioAchievements.IsUnlocked( ach.AchievementId );
		}

		/// <summary>
		///   Tries to unlock an achievement, by checking if the achievement objective has been completed. <br />
		///   Will not throw any warning or error if the code doesn't exist.
		/// </summary>
		/// <param name="id"> Achievement ID to unlock. </param>
		public static void TryToUnlock( string id)
		{
			// No achievement unlocks during a tutorial run. When there is no controller entity,
			// the tutorial check is skipped and unlocking goes ahead.
			MasterControllerEntity instance = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity;
			if (instance != null)
			{
				TutorialManagerEntity tutorial = instance.tutorialManagerEntity;
				if ( tutorial != null && tutorial.isTutorialRun )
				{
					return;
				}
			}

			if (_achievements.TryGetValue( id, out Achievement ach))
			{
				// ForceUnlock skips this objective check.
				if ( !ach.HasCompletedTheObjective())
				{
					return;
				}

				UnlockAchievement(id, ach);
			}
		}

		/// <summary>
		///   Automatically unlocks and pops-up an achievement notification.
		/// </summary>
		/// <param name="id"> Achievement ID to unlock. </param>
		public static void ForceUnlock( string id )
		{
			// Unknown IDs are ignored silently.
			if ( !_achievements.TryGetValue( id, out Achievement ach ) )
			{
				return;
			}

			UnlockAchievement(id, ach);
		}



		private static void UnlockAchievement( string id, Achievement ach )
		{
			// An achievement that is already unlocked returns here, so repeated calls never
			// re-queue the popup, the run record or the save.
			if ( SellarioAchievements.IsUnlocked( ach.AchievementId ) )
			{
				return;
			}

			_achievementsShowingForFirstTime.Add( id );

			// Unlock happens before the chained checks below. Once the platform reports this ID
			// unlocked, any re-entry for it stops at the check above.
			SellarioAchievements.Unlock( ach.AchievementId );
			// Recorded only when a run is active. The null-conditionals skip it otherwise.
			TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity?.currentRunManagerEntity?.playerRunStatistics.unlockedItemsIDsInRun.Add(ach.GetElementToUnlockID);

			TemporalSingleton<MasterController>.Instance.achievementDisplay.Enqueue(ach);

			// special achievements: pack, pilot & module unlocks
			TryToUnlockRecursive( id, "ach_unlockAllPacks_ID" );
			TryToUnlockRecursive( id, "ach_unlockAllPilots_ID" );
			TryToUnlockRecursive( id, "ach_unlockAllModules_ID" );
			TryToUnlockRecursive( id, "ach_unlockAllAchievements_ID" );

			// Runs last, so the general save includes this ID in the first-time set and the newly
			// unlocked element.
			if (IgnitedSteelUnlocks.Unlock(ach.GetElementToUnlockID))
			{
				IgnitedSteelSaves.SaveGeneralData();
			}
		}

		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		private static void TryToUnlockRecursive( string id, string targetId )
		{
			// Stops a meta achievement from re-checking itself straight after its own unlock.
			if ( id == targetId ) return;
			TryToUnlock( targetId );
		}

		/// <summary>
		///   Checks if an achievement is showing for the first time or not.
		/// </summary>
		/// <param name="id"> Achievement ID to check. </param>
		/// <returns> <c> True </c> if the achievement is unlocked and showing for the first time, <c> False </c> otherwise. </returns>
		public static bool IsFirstTimeShowing( string id )
		{
			return _achievementsShowingForFirstTime.Contains( id );
		}

		/// <summary>
		///   Removes the achievement from the 'show for first time' list.
		/// </summary>
		/// <param name="id"> Achievement ID to flush. </param>
		public static void FlushFirstTimeShowing( string id )
		{
			_achievementsShowingForFirstTime.Remove( id );
		}



		/// <summary>
		/// Stays true until every pending ID has been flushed.
		/// </summary>
		public static bool HasNewAchievementsUnlocked { get { return _achievementsShowingForFirstTime.Count > 0;} }


		/// <summary>
		/// Adds the achievement to be displayed for the first time. This is used when loading a save game.
		/// </summary>
		/// <param name="_idToAdd">Achievement ID to add.</param>
		public static void AddToAchievementShowingForFirstTime(string _idToAdd)
		{
			// The ID is not checked against the registry. Adding a duplicate has no effect.
			_achievementsShowingForFirstTime.Add(_idToAdd);
		}

		/// <summary>
		/// Returns all achievements waiting to be displayed for the first time (used for save game saving).
		/// </summary>
		/// <returns>Achievements waiting to be displayed for the first time.</returns>
		public static HashSet<string> GetAchievementShowingForFirstTime()
		{
			// Returns the live set, not a copy, so changes made by the caller change the pending
			// state.
			return _achievementsShowingForFirstTime;
		}

		public static IEnumerable<Achievement> GetAllAchievements()
		{
			// A live view of the registry, enumerated in dictionary order.
			return _achievements.Values;
		}

		public static int GetAchievementValue(string id)
		{
			// Throws KeyNotFoundException for an unknown ID, unlike IsUnlocked.
			return _achievements[id].achievementValue;
		}
	}
}
