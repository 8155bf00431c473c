/// <summary>
/// Sets its tile's navigation state to Water on construction.
/// </summary>
public class TileEntityWater : TileEntity
{
    public TileEntityWater()
    {
        SetNavigationState(TileMovementState.Water);
    }
}
