namespace BraraVio.Unity.Runtime.Settings
{
    /// <summary>A struct that SellarioSettings can hold as the game's settings.</summary>
    public interface ISettingsStruct
    {
    }
}
