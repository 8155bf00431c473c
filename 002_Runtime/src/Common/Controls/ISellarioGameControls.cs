namespace BraraVio.Unity.Runtime.Common.Controls
{
    /// <summary>The game's controls, marked with SellarioGameControlsAttribute.</summary>
    public interface ISellarioGameControls
    {
    }
}
