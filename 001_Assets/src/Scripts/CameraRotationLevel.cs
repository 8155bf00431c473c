// Direction the level camera faces, in clockwise order
public enum CameraRotationLevel
{
    facingNorth,
    facingEast,
    facingSouth,
    facingWest
}
