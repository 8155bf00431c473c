using System.Diagnostics.CodeAnalysis;
using Backend.Unlocks;
using BraraVio.Unity.Runtime;
using BraraVio.Unity.Runtime.Achievements;
using BraraVio.Unity.Runtime.Common;
using BraraVio.Unity.Runtime.Common.Logging;
using BraraVio.Unity.Runtime.Localization;
using Mechas;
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
			DontDestroyOnLoad( gameObject );

			MbsLogger.LogInfo( "Game setting up!" );

			IgnitedSteelAchievements.Init();
			IgnitedSteelUnlocks.Init();

			var mbsGameSpec = new MbsGameSpec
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
				Steam = new MbsGameSpecSteam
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

			MbsGame.Prepare(mbsGameSpec);
			MbsLogger.LogInfo("MbsGame::Prepare SUCCESS");
		}



		public void Start()
		{
			MbsGame.Start();

			IgnitedSteelOptions.FirstLoad();
			LocalizationManager.SetUp( csvLocalizationFile );
			LocalizationManager.LoadStrings( IgnitedSteelOptions.GetLanguage() );

			Application.targetFrameRate = 60;

			SingletonBehaviour<RenderingController>.Get().SetupGraphics();
			MbsGame.Update();

			SceneManager.LoadScene( "Splash" );
		}

		public void Update()
		{
			MbsGame.Update();
		}

		public void OnDestroy()
		{
			IgnitedSteelUnlocks.CleanUp();

			MbsGame.Dispose();
		}
	}
}
