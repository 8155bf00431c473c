using System;
using BraraVio.Unity.Runtime.Social;

namespace Backend
{
	/// <summary>
	/// Static class to manage the Rich Presence (Discord).
	/// </summary>
	public static class IgnitedSteelRichPresence
	{
		/// <summary>
		///		Updates the payload of the Rich Presence to display that we are at the main menu.
		/// </summary>
		public static void MainMenu()
		{
			// Clearing _isInRun stops Refresh from sending a start time.
			_title			= "Preparing Engines...";
			_description	= string.Empty;
			_isInRun		= false;

			Refresh();
		}

		/// <summary>
		/// Updates the payload of the Rich Presence to display that we have started a run.
		/// </summary>
		public static void StartRun()
		{
			_title		= "Regular Run";
			_isInRun	= true;
			// Local time, set once per run. StartAct keeps it, so the elapsed time covers the
			// whole run.
			_runStartTime = DateTime.Now;

			Refresh();
		}

		/// <summary>
		/// Updates the payload of the Rich Presence to display that we have started a certain act.
		/// </summary>
		public static void StartAct(int actIndex)
		{
			switch ( actIndex )
			{
				case 0: _title = "Regular Run - Act I"; break;
				case 1: _title = "Regular Run - Act II"; break;
				case 2: _title = "Regular Run - Act III"; break;
				// Any other index leaves the presence untouched and sends nothing.
				default: return;
			}

			_description	= string.Empty;

			Refresh();
		}


		private static void Refresh()
		{
			IRichPresence richPresence = SellarioSocial.RichPresence.Begin()
							.Title(_title)
							.Icon("icon");

			// Sent only when non-empty. StartRun leaves any earlier description as it was.
			if (string.IsNullOrEmpty(_description) == false) richPresence.Description(_description);
			if (_isInRun) richPresence.StartTime(_runStartTime);

			richPresence.Submit();
		}


		private static string	_title;
		private static string	_description;
		private static bool		_isInRun;
		private static DateTime	_runStartTime;
	}
}
