/// <summary>
/// Sets its tile's navigation state to Basic on construction.
/// </summary>
public class TileEntityBasic : TileEntity
{
    public TileEntityBasic()
    {
        SetNavigationState(TileMovementState.Basic);
    }
}
