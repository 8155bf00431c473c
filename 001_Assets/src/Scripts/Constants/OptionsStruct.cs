/*
 * Serializable player settings struct implementing ISettingsStruct: a language code, mute and
 * three volumes, display mode and resolution, and gameplay toggles.
 */
namespace Backend
{
    [System.Serializable]
    public struct OptionsStruct : BraraVio.Unity.Runtime.Settings.ISettingsStruct
    {
        /// <summary>
        /// default(OptionsStruct) gives IsValid false and every volume 0.
        /// </summary>
        public bool IsValid;
        public uint Language;
        public bool IsMute;
        public float VolumeMenu;
        public float VolumeSfx;
        public float VolumeMusic;
        public bool Fullscreen;
        public int ResolutionWidth;
        public int ResolutionHeight;
        public bool HasAdvicesActivated;
        public float Screenshake;
        public bool HasControllerVibration;
        public bool CanMoveCameraWithMouse;
        public int EnemyTurnSpeed;
    }
}
