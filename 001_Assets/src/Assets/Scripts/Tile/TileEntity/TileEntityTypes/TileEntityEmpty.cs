/// <summary>
/// Sets its tile's navigation state to Empty on construction.
/// </summary>
public class TileEntityEmpty : TileEntity
{
    public TileEntityEmpty()
    {
        SetNavigationState(TileMovementState.Empty);
    }
}
