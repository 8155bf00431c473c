/*
 * Holds the menu options in one static OptionsStruct that every getter and setter reads or changes
 * in place. FirstLoad registers a default set with SellarioSettings and then loads stored settings
 * through a callback. Setters change memory only, so nothing persists until Save is called.
 * SetLanguage is the one setter with an immediate side effect, because it reloads the localized
 * strings. The mixed volume getters turn the stored linear volumes into decibel values.
 */
#region

using BraraVio.Unity.Runtime;
using BraraVio.Unity.Runtime.Common.Logging;
using BraraVio.Unity.Runtime.Localization;
using BraraVio.Unity.Runtime.Settings;
using UnityEngine;

#endregion

namespace Backend
{
	/// <summary>
	///   All the game options from the OptionsMenu. <br />
	/// </summary>
	public static class IgnitedSteelOptions
	{
		private static OptionsStruct _options;


		/// <summary>
		/// Creates a fresh default set. The language comes from the platform's preferred language,
		/// stored as a uint that GetLanguage casts back to LanguageIso.
		/// </summary>
		private static OptionsStruct GenerateDefaultOptions()
		{
			var toRet = new OptionsStruct
			{
				IsValid = true,
				Language = (uint)SellarioGame.GetPlatform().GetPreferredLanguage(),
				IsMute = false,
				VolumeMenu = 0.7f,
				VolumeMusic = 0.8f,
				VolumeSfx = 0.8f,
				Fullscreen = true,
				ResolutionWidth = 1920,
				ResolutionHeight = 1080,
				HasAdvicesActivated = true,
				Screenshake = 0.5f,
				HasControllerVibration = true,
				CanMoveCameraWithMouse = true,
				EnemyTurnSpeed = 1
			};
			return toRet;
		}

		/// <summary>
		///   Loads the options' file and assigns it to local variables.
		/// </summary>
		public static void FirstLoad()
		{
			OptionsStruct def = GenerateDefaultOptions();
			SellarioSettings.RegisterDefaultSettings<OptionsStruct>(def);

			SellarioSettings.Load<OptionsStruct>( (result, settings) =>
			{
				if (result == SellarioSettings.LoadSettingsResult.Error)
				{
					// On a load error the defaults are written back through Save, and its callback
					// only logs the result.
					_options = def;

					SellarioSettings.Save( _options, (res) =>
					{
						SellarioLogger.LogWarning( $"Save default settings. Result = {res.ToString()}" );
					} );
				}

				_options = settings;
			} );
		}

		public static void Save()
		{
			// Writes the in-memory options as they stand. The callback only logs the result, and
			// callers get no outcome.
			SellarioSettings.Save( _options, ( res ) => { SellarioLogger.LogWarning( $"Save settings result: {res.ToString()}" ); } );
		}

		public static void Reset()
		{
			// Restores defaults in memory only. Nothing is saved and no strings are reloaded.
			_options = GenerateDefaultOptions();
		}

		public static OptionsStruct GetRaw()
		{
			return _options;
		}

		public static void SetRaw( OptionsStruct options )
		{
			_options = options;
		}

		//--------------------------------
		// LANGUAGE
		//--------------------------------
		public static LanguageIso GetLanguage()
		{
			return (LanguageIso)_options.Language;
		}

		public static void SetLanguage( LanguageIso iso )
		{
			// Stores the language and reloads strings at once, so text changes before the option
			// is ever saved.
			_options.Language = (uint)iso;
			LocalizationManager.LoadStrings( iso );
		}

		//--------------------------------
		// RESOLUTION
		//--------------------------------
		public static void SetResolution( Vector2Int resolution )
		{
			// Stored as given, with no check against the resolutions the display supports.
			_options.ResolutionWidth = resolution.x;
			_options.ResolutionHeight = resolution.y;
		}

		public static Vector2Int GetResolution()
		{
			return new Vector2Int(_options.ResolutionWidth, _options.ResolutionHeight);
		}

		//--------------------------------
		// FULLSCREEN
		//--------------------------------
		public static void SetFullscreen( bool fullscreen )
		{
			_options.Fullscreen = fullscreen;
		}

		public static bool GetFullscreen()
		{
			return _options.Fullscreen;
		}

		//--------------------------------
		// SCREENSHAKE
		//--------------------------------
		public static void SetScreenShake( float percent )
		{
			// Stored without clamping. The default is 0.5.
			_options.Screenshake = percent;
		}

		public static float GetScreenShake()
		{
			return _options.Screenshake;
		}

		//--------------------------------
		// ADVICES
		//--------------------------------
		public static void SetAdvicesActivated( bool value )
		{
			_options.HasAdvicesActivated = value;
		}

		public static bool HasAdvicesActivated()
		{
			return _options.HasAdvicesActivated;
		}

		//--------------------------------
		// VIBRATION
		//--------------------------------
		public static void SetControllerVibration( bool value )
		{
			_options.HasControllerVibration = value;
		}

		public static bool HasControllerVibration()
		{
			return _options.HasControllerVibration;
		}

		//--------------------------------
		// CAMERA
		//--------------------------------
		public static void SetMoveCameraWithMouse( bool value )
		{
			_options.CanMoveCameraWithMouse = value;
		}

		public static bool HasMoveCameraWithMouseOn()
		{
			return _options.CanMoveCameraWithMouse;
		}

		//--------------------------------
		// ENEMY TURN SPEED
		//--------------------------------
		public static void SetCurrentEnemyTurnSpeed( int value )
		{
			// Stored without a range check. The default is 1.
			_options.EnemyTurnSpeed = value;
		}

		public static int GetCurrentEnemyTurnSpeed()
		{
			return _options.EnemyTurnSpeed;
		}

		//--------------------------------
		// SOUND
		//--------------------------------
		public static void SetMute( bool value )
		{
			_options.IsMute = value;
		}

		public static bool IsMute()
		{
			return _options.IsMute;
		}

		public static void SetVolumeMenu( float value )
		{
			_options.VolumeMenu = value;
		}

		public static float GetVolumeMenu()
		{
			return _options.VolumeMenu;
		}

		public static void SetRawVolumeSfx( float value )
		{
			_options.VolumeSfx = value;
		}

		public static float GetRawVolumeSfx()
		{
			return _options.VolumeSfx;
		}

		public static float GetMixedVolumeSfx()
		{
			// Values at or below 0.01 return -400 instead of a logarithm, which also avoids
			// log10(0), negative infinity. Exactly 0.01 would otherwise give -40.
			if ( _options.VolumeSfx <= 0.01f )
			{
				return -400;
			}

			// Converts the linear volume to decibels as 20 × log10(v). For example, 0.8 gives
			// about -1.94, 0.5 about -6.02 and 1.0 gives 0.
			return Mathf.Log10( _options.VolumeSfx ) * 20;
		}

		public static void SetRawVolumeMusic( float value )
		{
			_options.VolumeMusic = value;
		}

		public static float GetRawVolumeMusic()
		{
			return _options.VolumeMusic;
		}

		public static float GetMixedVolumeMusic()
		{
			if ( _options.VolumeMusic <= 0.01f )
			{
				return -400;
			}

			// Same decibel mapping as the sound effects. The default 0.8 gives about -1.94.
			return Mathf.Log10( _options.VolumeMusic ) * 20;
		}
	}
}
