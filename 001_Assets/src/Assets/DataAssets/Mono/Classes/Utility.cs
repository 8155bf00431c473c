using UnityEngine;

public static class Utility
{
    // Clamps a grid position to the cells of a grid of the given size
    public static Vector2Int ClampVector2IntToGrid(Vector2Int position, Vector2Int gridSize)
    {
        return new Vector2Int(Mathf.Clamp(position.x, 0, gridSize.x - 1), Mathf.Clamp(position.y, 0, gridSize.y - 1));
    }

    // Ordinal StartsWith without the culture lookup of string.StartsWith
    public static bool CustomStartsWith(string a, string b)
    {
        int aLen = a.Length;
        int bLen = b.Length;
        int ap = 0;
        int bp = 0;
        while (ap < aLen && bp < bLen && a[ap] == b[bp])
        {
            ap++;
            bp++;
        }
        return bp == bLen;
    }
}
