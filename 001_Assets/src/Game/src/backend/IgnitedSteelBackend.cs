/*
 * Boots the game from an object that survives scene loads. Awake builds the achievement and unlock
 * registries and passes a game spec, including the registered achievement IDs, to
 * SellarioGame.Prepare. Start then starts the platform layer, loads options and localized strings,
 * sets up graphics and moves to the Splash scene. Update pumps SellarioGame every frame until
 * OnDestroy cleans up unlocks and disposes it.
 */
using System.Diagnostics.CodeAnalysis;
using BraraVio.Unity.Runtime;
using BraraVio.Unity.Runtime.Achievements;
using BraraVio.Unity.Runtime.Common;
using BraraVio.Unity.Runtime.Common.Logging;
using BraraVio.Unity.Runtime.Localization;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Backend
{
	/// <summary>
	///   The boot scripts for Ignited Steel.<br />
	/// </summary>
	[SuppressMessage( "Performance", "CA1822:Mark members as static", Justification = "MonoBehaviour methods should not be static" )]
	public class IgnitedSteelBackend : MonoBehaviour
	{
		[ SerializeField ]
		private TextAsset csvLocalizationFile;



		private void Awake()
		{
			// Keeps this object alive through the Splash scene load in Start, so Update keeps
			// pumping SellarioGame afterwards.
			DontDestroyOnLoad( gameObject );

			SellarioLogger.LogInfo( "Game setting up!" );

			// Must run before RegisterAchievements in the spec below, which reads the dictionary
			// that Init creates.
			IgnitedSteelAchievements.Init();
			IgnitedSteelUnlocks.Init();

			var mbsGameSpec = new SellarioGameSpec
			{
				GameData = new GameData
				{
					Developer	= "DrabeVia",
					Title		= "Ignited Steel",

					VersionMajor = 1,
					VersionMinor = 0
				},
				Achievements = new AchievementsSpec
				{
					AchievementIds		= IgnitedSteelAchievements.RegisterAchievements(),
					LocalAchievementsCanvas	= null
				},
				Steam = new SellarioGameSpecSteam
				{
					Enabled	= true,
					AppId	= 0
				 },
				Discord = new ExternalSpecDiscord
				{
					Enabled = true,
					AppId = 0L,
					MainLobbyName = "ignitedsteel"
				}
			};

			SellarioGame.Prepare(mbsGameSpec);
			SellarioLogger.LogInfo("MbsGame::Prepare SUCCESS");
		}



		public void Start()
		{
			SellarioGame.Start();

			// Options are loaded before the strings, because LoadStrings needs the stored
			// language.
			IgnitedSteelOptions.FirstLoad();
			LocalizationManager.SetUp( csvLocalizationFile );
			LocalizationManager.LoadStrings( IgnitedSteelOptions.GetLanguage() );

			Application.targetFrameRate = 60;

			SingletonBehaviour<RenderingController>.Get().SetupGraphics();
			SellarioGame.Update();

			SceneManager.LoadScene( "Splash" );
		}

		public void Update()
		{
			SellarioGame.Update();
		}

		public void OnDestroy()
		{
			IgnitedSteelUnlocks.CleanUp();

			SellarioGame.Dispose();
		}
	}
}
