/*
 * Defines four direction values and three panel positions, all in lowercase.
 */
namespace Tutorial
{
    public enum Directions
    {
        down,
        right,
        up,
        left
    }
    
    public enum PanelPosition
    {
        center,
        right,
        rightUp
    }
}
