/*
 * Platform contract for loading and saving a struct of game settings, each reporting through a
 * SellarioSettings callback.
 */
using UnityEngine;

namespace BraraVio.Unity.Runtime.Settings
{
    internal interface IPlatformSettings
    {
        void Load<T>(SellarioSettings.LoadSettingsCallback<T> callback) where T : struct, ISettingsStruct;
        void SaveSettings<T>(T settings, SellarioSettings.SaveSettingsCallback callback) where T : struct, ISettingsStruct;
    }
}
