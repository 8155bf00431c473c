/// <summary>
/// Sets its tile's navigation state to Obstacle on construction.
/// </summary>
public class TileEntityObstacle : TileEntity
{
    public TileEntityObstacle()
    {
        SetNavigationState(TileMovementState.Obstacle);
    }
}
