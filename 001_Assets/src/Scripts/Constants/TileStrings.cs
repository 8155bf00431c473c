/// <summary>
/// Short string codes for tiles: layout codes, visual and urban tier codes, codes for highway,
/// street and mountain-range pieces, effect codes and a debris tile.
/// </summary>
public static class TileStrings
{
    #region TileValues
    public const string tileEmpty = "N";
    public const string tileBasic = "B";
    public const string tileRandom = "R";
    public const string tileObstacle = "O";
    public const string tileObstacleWithoutVisual = "OO";
    public const string tileDestObst = "D";
    public const string tileObjective = "X";
    public const string tileEnemy = "E";
    public const string tileSpawn = "S";
    public const string tilePlayerTurret = "T";
    public const string tileEnemyInstantiator = "I";
    public const string tileInstantiatorBeacon = "IB";
    #endregion

    #region VisualTileValues
    /// <summary>
    /// Has the same value B as tileBasic but sits in a separate group, so the string alone does not
    /// say which group it came from.
    /// </summary>
    public const string visualTileOrganic = "B";
    public const string visualTileUrban = "U";
    public const string visualTileLiquid = "L";
    public const string tier1TileUrban = "U1";
    public const string tier2TileUrban = "U2";
    public const string tier3TileUrban = "U3";

    public const string highwayStraight = "HWS";
    public const string highwayCorner = "HWC";
    public const string streetsBetweenBuildings = "street";

    /// <summary>
    /// Codes are MR followed by more letters, and the S in MRSU and in MRSH stands for different
    /// words (starting and straight); the final letters give the direction.
    /// </summary>
    public const string mountainRangeStartingUp = "MRSU";
    public const string mountainRangeStartingRight = "MRSR";
    public const string mountainRangeStartingDown = "MRSD";
    public const string mountainRangeStartingLeft = "MRSL";
    public const string mountainRangeStraightHorizontal = "MRSH";
    public const string mountainRangeStraightVertical = "MRSV";
    public const string mountainRangeCornerUpLeft = "MRCUL";
    public const string mountainRangeCornerUpRight = "MRCUR";
    public const string mountainRangeCornerDownLeft = "MRCDL";
    public const string mountainRangeCornerDownRight = "MRCDR";

    #endregion

    #region Effects

    public const string tileEffect = "Fx";
    public const string tileFireEffect = "FxF";
    public const string tileIceEffect = "FxI";
    public const string tileHealthEffect = "FxH";
    
    #endregion

    #region Tiles

    public const string debris = "Debris";
    
    #endregion
}
