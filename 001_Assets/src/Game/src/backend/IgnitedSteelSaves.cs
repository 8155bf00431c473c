/*
 * Persists two save files in the Main group through SellarioSaves. A General file in slot 0 holds
 * unlocks, player statistics and achievements still waiting to be shown, and a Run file in slot 1
 * holds a run in progress. Every call is asynchronous, so results arrive in callbacks, which log
 * them and, for loads, rebuild game state. Loading general data replays unlocks, restores
 * statistics, grants the rewards of achievements the platform already reports and then decides
 * which Isaac event may appear. Loading a run builds a normal or tutorial run and installs it on
 * the master controller.
 */
using System;
using System.Collections.Generic;
using BraraVio.Unity.Runtime.Common.Logging;
using BraraVio.Unity.Runtime.Saves;
using Tutorial;
using UnityEngine;

namespace Backend
{
	/// <summary>
	/// Provides methods to save and load game data.
	/// </summary>
	public static class IgnitedSteelSaves
	{
		/// <summary>
		/// Shared by both files. The general and run saves are told apart by FileId and Slot.
		/// </summary>
		public static readonly string GROUP_MAIN = "Main";



		/// <summary>
		/// Load general game data (locked mechs, achievements...)
		/// </summary>
		public static void LoadGeneralData(Action<SellarioSaves.LoadResult> callback)
		{
			var spec = new SaveGameSpec<SaveGameStruct_General>
			{
				FileId = "General",
				GroupId = GROUP_MAIN,
				Slot = 0,

				Details = new SaveGameDetails
				{
					Title = "Ignited Steel",
					Subtitle = "General save data",
					Description = "General save data for Ignited Steel."
				}
			};

			// Success and both checksum results apply the loaded content. Any other result leaves
			// state untouched, and the callback receives the result in every case.
			SellarioSaves.Load( spec, ( res, content) =>
			{
				SellarioLogger.LogInfo( "[IgnitedSteelSaves::LoadGeneralData] Load result: " + res.ToString() );

				switch ( res )
				{
					case SellarioSaves.LoadResult.Success:
					{
						UpdateGeneralSaveData( content );
						break;
					}

					case SellarioSaves.LoadResult.ChecksumInvalid:
					case SellarioSaves.LoadResult.ChecksumNotLoaded:
					{
						// we don't do anything here, as this data is not necessary for run to continue.
						SellarioLogger.LogError(
							$"[IgnitedSteelSaves::LoadGeneralData] found a checksum problem: {res.ToString()}" );
						// Checksum problems are logged as errors, but the content is still
						// applied.
						UpdateGeneralSaveData( content );
						break;
					}
				}

				callback.Invoke( res );
			});
		}

		/// <summary>
		/// Last loaded general data. SaveGeneralData writes this same value, so fields it does not
		/// set keep what was last loaded.
		/// </summary>
		private static SaveGameStruct_General _saveGeneral;

		private static void UpdateGeneralSaveData( SaveGameStruct_General save )
		{
			_saveGeneral = save;

			// Restore previous unlocks
			if (_saveGeneral.UnlockedElements != null)
				for ( int i = 0; i < _saveGeneral.UnlockedElements.Length; ++i )
				{
					// Null arrays are skipped. Unlocks are only added here and never cleared.
					IgnitedSteelUnlocks.Unlock( _saveGeneral.UnlockedElements[i] );
				}

			// Restore the achievements that are waiting to showed for the first time
			if ( _saveGeneral.AchievementsShowingForFirstTime != null )
				for ( int i = 0; i < _saveGeneral.AchievementsShowingForFirstTime.Length; ++i )
				{
					IgnitedSteelAchievements.AddToAchievementShowingForFirstTime( _saveGeneral.AchievementsShowingForFirstTime[i] );
				}

			// Statistics are restored only when they are valid and a master controller exists.
			// This must come before CheckIsaac, which reads lastIsaacEventID from them.
			if ( _saveGeneral.Stats.IsValid )
			{
				if (TemporalSingleton<MasterController>.Instance != null)
					TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.Deserialize( _saveGeneral.Stats );
			}

			// Grants the reward of every achievement the platform reports unlocked, so such
			// rewards are restored even when the saved unlock list lacks them.
			foreach ( Achievement ach in IgnitedSteelAchievements.GetAllAchievements() )
			{
				if ( IgnitedSteelAchievements.IsUnlocked( ach ) )
				{
					IgnitedSteelUnlocks.Unlock( ach.GetElementToUnlockID );
				}
			}

			// Runs last, after every unlock above, so an Isaac pilot granted by an achievement is
			// already seen.
			CheckIsaac();
		}

		/// <summary>
		/// Until the Isaac pilot is unlocked, the last recorded Isaac event decides what stays
		/// open. No event or an unknown ID opens event 09 and blocks 10, event 09 opens 10 and
		/// blocks 09, and event 10 blocks both. For example, lastIsaacEventID equal to
		/// Event09IsaacInder01.ID unlocks Event10IsaacInder02 and blocks Event09IsaacInder01.
		/// </summary>
		private static void CheckIsaac()
		{
			if ( ! IgnitedSteelUnlocks.IsUnlocked("pilot_Isaac") && TemporalSingleton<MasterController>.Instance != null)
			{
				string lastIsaacEvent = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics
										.lastIsaacEventID;

				if (lastIsaacEvent == Events.Event10IsaacInder02.ID)
				{
					IgnitedSteelUnlocks.Block(Events.Event09IsaacInder01.ID);
					IgnitedSteelUnlocks.Block(Events.Event10IsaacInder02.ID);
				}
				else if ( lastIsaacEvent == Events.Event09IsaacInder01.ID )
				{
					IgnitedSteelUnlocks.Unlock(Events.Event10IsaacInder02.ID );
					IgnitedSteelUnlocks.Block(Events.Event09IsaacInder01.ID);
				}
				else
				{
					IgnitedSteelUnlocks.Unlock(Events.Event09IsaacInder01.ID );
					IgnitedSteelUnlocks.Block(Events.Event10IsaacInder02.ID );
				}
			}
			else // Isaac unlocked or no controller: block both Isaac events.
			{
				IgnitedSteelUnlocks.Block(Events.Event09IsaacInder01.ID);
				IgnitedSteelUnlocks.Block(Events.Event10IsaacInder02.ID);
			}
		}

		public static void EraseGeneralData()
		{
			// File, group and slot are enough to identify the save to delete. The result is only
			// logged.
			var spec = new SaveGameSpec<SaveGameStruct_General>
			{
				FileId = "General",
				GroupId = GROUP_MAIN,
				Slot = 0
			};

			SellarioSaves.Delete( spec, ( res ) => { SellarioLogger.LogInfo( "[IgnitedSteelSaves::EraseGeneralData] Result: " + res.ToString()); });
		}

		public static void SaveGeneralData()
		{
			// Marks the data valid, then rebuilds each saved list from live state before writing.
			_saveGeneral.IsValid = true;

			// Save unlocks

			List<string> unlocks = IgnitedSteelUnlocks.GetAllUnlockedEntries();
			// A new array replaces whatever unlock list was loaded before.
			_saveGeneral.UnlockedElements = new string[unlocks.Count];
			for ( int i = 0; i < unlocks.Count; ++i )
			{
				_saveGeneral.UnlockedElements[i] = unlocks[i];
			}

			// Reset first, so that without a master controller a fresh default value is written
			// instead of the statistics last loaded.
			_saveGeneral.Stats = new SaveGameStruct_GeneralStats();
			if (TemporalSingleton<MasterController>.Instance != null)
				_saveGeneral.Stats = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.Serialize();

			// Save achievements waiting to be shown

			var achs = IgnitedSteelAchievements.GetAchievementShowingForFirstTime();
			// A HashSet has no indexer, so ids are copied with a running index. Their order
			// follows the set's enumeration and carries no meaning.
			_saveGeneral.AchievementsShowingForFirstTime = new string[achs.Count];

			int index = 0;
			foreach ( string achId in achs )
			{
				_saveGeneral.AchievementsShowingForFirstTime[index] = achId;
				++index;
			}

			// Save structure

			var spec = new SaveGameSpec<SaveGameStruct_General>
			{
				FileId = "General",
				GroupId = GROUP_MAIN,
				Slot = 0,

				Details = new SaveGameDetails
				{
					Title = "Ignited Steel",
					Subtitle = "General save data",
					Description = "General save data for Ignited Steel."
				},

				Content = _saveGeneral
			};

			// Failures are only logged. There is no retry and callers are not told.
			SellarioSaves.Save( spec, (res) =>
			{
				if ( res != SellarioSaves.SaveResult.Success )
				{
					SellarioLogger.LogError("[IgnitedSteelSaves::SaveGeneralData] Save result: " + res.ToString() );
					return;
				}

				SellarioLogger.LogInfo("[IgnitedSteelSaves::SaveGeneralData] Save result: Success" );
			});
		}



		/// <summary>
		/// Check if there is a run save in progress.
		/// </summary>
		public static void ExistsRunData(Action<bool> callback)
		{
			var spec = new SaveGameSpec<SaveGameStruct_Run>
			{
				FileId = "Run",
				GroupId = GROUP_MAIN,
				Slot = 1,

				Details = new SaveGameDetails
				{
					Title = "Ignited Steel Run",
					Subtitle = "Run save data",
					Description = "Save data for a run."
				}
			};

			// Any result other than Exists, including an error, is reported as false.
			SellarioSaves.Exists( spec, ( res ) => { callback.Invoke(res == SellarioSaves.ExistsResult.Exists); });
		}

		/// <summary>
		/// Erase the run data.
		/// </summary>
		public static void EraseRunData()
		{
			var spec = new SaveGameSpec<SaveGameStruct_Run>
			{
				FileId = "Run",
				GroupId = GROUP_MAIN,
				Slot = 1
			};

			SellarioSaves.Delete( spec, ( res ) => { SellarioLogger.LogInfo( "[IgnitedSteelSaves::EraseRunData] Result: " + res.ToString()); });
		}



		/// <summary>
		/// Load the current run.
		/// </summary>
		public static void LoadRunData(Action<RunManagerEntity> callback)
		{
			var spec = new SaveGameSpec<SaveGameStruct_Run>
			{
				FileId = "Run",
				GroupId = GROUP_MAIN,
				Slot = 1
			};

			SellarioSaves.Load( spec, ( res, content ) =>
			{
				SellarioLogger.LogInfo( "[IgnitedSteelSaves::LoadRunData] Load result: " + res.ToString() );

				// Success and checksum problems both go on to use the content. Any other result
				// reports null to the caller.
				switch ( res )
				{
					case SellarioSaves.LoadResult.Success:
					{
						break;
					}

					case SellarioSaves.LoadResult.ChecksumInvalid:
					case SellarioSaves.LoadResult.ChecksumNotLoaded:
					{
						// we don't do anything here, as this data is not necessary for run to continue.
						SellarioLogger.LogWarning(
							$"[IgnitedSteelSaves::LoadRunData] found a checksum problem: {res.ToString()}" );
						break;
					}

					default:
					{
						SellarioLogger.LogError(
							$"[IgnitedSteelSaves::LoadRunData] found a checksum problem: {res.ToString()}" );
						callback.Invoke( null );
						return;
					}
				}

				// Content marked invalid also yields null, so callers must treat null as no usable
				// run.
				if (!content.IsValid)
				{
					callback.Invoke(null);
					return;
				}

				TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.isOnUIRewardMenu = content.IsOnUIRewardMenu;

				// A valid TutorialData marks a tutorial run. Installing its TutorialManagerEntity
				// lets TryToUnlock in the achievements code see isTutorialRun and skip unlocks.
				if ( content.TutorialData.IsValid )
				{
					Tutorials.ResumeTutorialRun(content, out RunManagerEntity run, out TutorialManagerEntity tutorial);
					TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.tutorialManagerEntity = tutorial;
					TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity = run;

					callback.Invoke(run);
				}
				else
				{
					// Otherwise the run is rebuilt straight from the saved content, and it becomes
					// the current run before the callback sees it.
					var run = new RunManagerEntity(content);
					TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity = run;

					callback.Invoke(run);
				}
			});
		}

		/// <summary>
		/// Save the current run.
		/// </summary>
		public static void SaveRunData( SaveGameStruct_Run saveData )
		{
			// Same file and slot that LoadRunData and ExistsRunData read.
			var spec = new SaveGameSpec<SaveGameStruct_Run>
			{
				FileId = "Run",
				GroupId = GROUP_MAIN,
				Slot = 1,

				Details = new SaveGameDetails
				{
					Title = "Ignited Steel Run",
					Subtitle = "Run save data",
					Description = "Save data for a run."
				},

				Content = saveData
			};

			SellarioSaves.Save( spec, (res) =>
			{
				if ( res != SellarioSaves.SaveResult.Success )
				{
					SellarioLogger.LogError("[IgnitedSteelSaves::SaveRunData] Save result: " + res.ToString() );
					return;
				}

				SellarioLogger.LogInfo("[IgnitedSteelSaves::SaveRunData] Save result: Success" );
			});
		}
	}
}
