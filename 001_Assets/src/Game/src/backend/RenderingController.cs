#region

using System.Collections.Generic;
using BraraVio.Unity.Runtime.Common;
using UnityEngine;

#endregion

namespace Backend
{
	/// <summary>
	///   Applies the graphic options (resolution and fullscreen) to the screen. <br />
	///   Also keeps the render texture where the mechas are baked for their outline, at the size of the screen.
	/// </summary>
	public class RenderingController : SingletonBehaviour<RenderingController>
	{
		[ SerializeField ]
		private RenderTexture mechaBakeRenderTexture;

		/// <summary>
		///   First setup: a saved resolution that this display does not offer is replaced by the biggest one it offers.
		/// </summary>
		public void SetupGraphics()
		{
			Vector2Int[] resolutions = GetAvailableResolutions();
			Vector2Int savedResolution = IgnitedSteelOptions.GetResolution();
			bool isAvailable = resolutions.Length == 0;
			for (int i = 0; i < resolutions.Length; i++)
			{
				isAvailable |= resolutions[i] == savedResolution;
			}

			if (!isAvailable)
			{
				IgnitedSteelOptions.SetResolution( resolutions[resolutions.Length - 1] );
			}

			RefreshWindowMode();
		}

		public void RefreshWindowMode()
		{
			Vector2Int resolution = IgnitedSteelOptions.GetResolution();
			Screen.SetResolution( resolution.x, resolution.y, IgnitedSteelOptions.GetFullscreen() );

			if (mechaBakeRenderTexture.width != resolution.x || mechaBakeRenderTexture.height != resolution.y)
			{
				mechaBakeRenderTexture.Release();
				mechaBakeRenderTexture.width = resolution.x;
				mechaBakeRenderTexture.height = resolution.y;
			}
		}

		/// <returns>The resolutions that the display offers, each size once.</returns>
		public Vector2Int[] GetAvailableResolutions()
		{
			List<Vector2Int> sizes = new List<Vector2Int>();
			foreach (Resolution resolution in Screen.resolutions)
			{
				Vector2Int size = new Vector2Int( resolution.width, resolution.height );
				if (!sizes.Contains( size ))
				{
					sizes.Add( size );
				}
			}
			return sizes.ToArray();
		}

		public Vector2Int GetCurrentResolution()
		{
			return new Vector2Int( Screen.width, Screen.height );
		}

		public RenderTexture GetMechaBakeRenderTexture()
		{
			return mechaBakeRenderTexture;
		}
	}
}
