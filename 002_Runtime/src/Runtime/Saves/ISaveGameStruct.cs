namespace BraraVio.Unity.Runtime.Saves
{
    /// <summary>A struct that SellarioSaves can write and read as a save game's content.</summary>
    public interface ISaveGameStruct
    {
    }
}
