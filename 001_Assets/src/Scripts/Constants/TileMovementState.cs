/// <summary>
/// Four tile movement states, implicitly numbered 0 to 3.
/// </summary>
public enum TileMovementState
{
    Basic,
    Obstacle,
    Water,
    Empty
}
