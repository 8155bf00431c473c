// Sides of a tile for TileBehaviour.SetBorderMap
public static class MapBorders
{
    public const int Left = 0;
    public const int Up = 1;
    public const int Right = 2;
    public const int Down = 3;
}
