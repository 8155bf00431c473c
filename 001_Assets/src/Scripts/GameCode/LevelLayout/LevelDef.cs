/*
 * Ten combat layouts with the Defend objective, each ending on either of two conditions: all
 * player units have died or DefendAllObjectives. Each class is built through its static
 * New(csvLogicLayout, csvVisualLayout), the only caller of its private constructor, or through the
 * parameterless New that passes its _ID to LevelLayout.New. The constructors share the enemy cap
 * lookup, the obstacle values and the Ostadium landmark, and differ only in borders and fog
 * offset. Sm01, Sm03 and Md02 set none; among the rest, borders with x above y use
 * sideOffsetFogStartingPoint and the others use heightOffsetFogStartingPoint.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Defend layout without borders or fog offset of its own, so the base values stay.
/// </summary>
public class LevelDef_Sm01 : LevelLayout
{
    public const string _ID = "LevelDef_Sm01";
    public static LevelLayout New()
    {
        // Hands only _ID to LevelLayout.New, without the CSV assets that the other New takes.
        return LevelLayout.New(_ID);
    }
    public static LevelDef_Sm01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDef_Sm01(csvLogicLayout, csvVisualLayout);
    }
    /// <summary>
    /// Private: only the static New above builds this layout from the two CSV assets.
    /// </summary>
    LevelDef_Sm01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // The enemy cap comes from the map settings dictionary under this layout's ID, read after
        // the base constructor has run with _ID, and is cast to int.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Defend;
        // The list pairs the loss condition AllPlayerUnitsHaveDied with DefendAllObjectives,
        // matching the Defend objective set just above.
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DefendAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // The name "Ostadium" is passed twice, to the representation lookup and to the config.
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Defend layout with borders (12, 11) and a side fog offset.
/// </summary>
public class LevelDef_Sm02 : LevelLayout
{
    public const string _ID = "LevelDef_Sm02";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDef_Sm02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDef_Sm02(csvLogicLayout, csvVisualLayout);
    }
    LevelDef_Sm02(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // Same enemy cap lookup as LevelDef_Sm01, keyed by this class's ID.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Defend;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DefendAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // With x above y, the offset set below is the side one; its x of 0 differs from every
        // other side offset here.
        specificMapBorders = new Vector2Int(12, 11);
        sideOffsetFogStartingPoint = new Vector2Int(0, 1);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Same setup as LevelDef_Sm01, with no borders or fog offset.
/// </summary>
public class LevelDef_Sm03 : LevelLayout
{
    public const string _ID = "LevelDef_Sm03";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDef_Sm03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDef_Sm03(csvLogicLayout, csvVisualLayout);
    }
    LevelDef_Sm03(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // Same enemy cap lookup as the other layouts, under this class's ID.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Defend;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DefendAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Defend layout with borders (10, 12) and a height fog offset.
/// </summary>
public class LevelDef_Sm04 : LevelLayout
{
    public const string _ID = "LevelDef_Sm04";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDef_Sm04 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDef_Sm04(csvLogicLayout, csvVisualLayout);
    }
    LevelDef_Sm04(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // Same enemy cap lookup as the other layouts, under this class's ID.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Defend;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DefendAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // With y above x, heightOffsetFogStartingPoint is set rather than the side one.
        specificMapBorders = new Vector2Int(10, 12);
        heightOffsetFogStartingPoint = new Vector2Int(1, 1);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Defend layout with borders (14, 11) and side fog offset (1, 2).
/// </summary>
public class LevelDef_Md01 : LevelLayout
{
    public const string _ID = "LevelDef_Md01";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    /// <summary>
    /// Returns the concrete LevelDef_Md01, unlike the parameterless New, which returns a
    /// LevelLayout.
    /// </summary>
    public static LevelDef_Md01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDef_Md01(csvLogicLayout, csvVisualLayout);
    }
    LevelDef_Md01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // Same enemy cap lookup as the other layouts, under this class's ID.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Defend;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DefendAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        specificMapBorders = new Vector2Int(14, 11);
        // With x above y, the side offset is used; its y of 2 is higher than in the smaller
        // side-offset layouts.
        sideOffsetFogStartingPoint = new Vector2Int(1, 2);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Defend layout with no borders or fog offset, like Sm01 and Sm03.
/// </summary>
public class LevelDef_Md02 : LevelLayout
{
    public const string _ID = "LevelDef_Md02";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDef_Md02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDef_Md02(csvLogicLayout, csvVisualLayout);
    }
    LevelDef_Md02(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // Same enemy cap lookup as the other layouts, under this class's ID.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Defend;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DefendAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Defend layout with borders (13, 15) and height fog offset (1, 1).
/// </summary>
public class LevelDef_Md03 : LevelLayout
{
    public const string _ID = "LevelDef_Md03";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDef_Md03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDef_Md03(csvLogicLayout, csvVisualLayout);
    }
    LevelDef_Md03(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // Same enemy cap lookup as the other layouts, under this class's ID.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Defend;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DefendAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        specificMapBorders = new Vector2Int(13, 15);
        // With y above x, the fog offset is set on height.
        heightOffsetFogStartingPoint = new Vector2Int(1, 1);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Defend layout with borders (16, 13) and side fog offset (2, 1).
/// </summary>
public class LevelDef_Big01 : LevelLayout
{
    public const string _ID = "LevelDef_Big01";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDef_Big01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDef_Big01(csvLogicLayout, csvVisualLayout);
    }
    LevelDef_Big01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // Same enemy cap lookup as the other layouts, under this class's ID.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Defend;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DefendAllObjectives() };

        minDestObs = 200;
        // These obstacle values are the same in every layout here.
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        specificMapBorders = new Vector2Int(16, 13);
        sideOffsetFogStartingPoint = new Vector2Int(2, 1);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Defend layout with borders (12, 16) and height fog offset (2, 2).
/// </summary>
public class LevelDef_Big02 : LevelLayout
{
    public const string _ID = "LevelDef_Big02";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDef_Big02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDef_Big02(csvLogicLayout, csvVisualLayout);
    }
    LevelDef_Big02(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // Same enemy cap lookup as the other layouts, under this class's ID.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Defend;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DefendAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        specificMapBorders = new Vector2Int(12, 16);
        // Both components are 2, the largest height offset among these layouts.
        heightOffsetFogStartingPoint = new Vector2Int(2, 2);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Defend layout with the largest x border here, 17, paired with side fog offset (1, 1).
/// </summary>
public class LevelDef_Big03 : LevelLayout
{
    public const string _ID = "LevelDef_Big03";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDef_Big03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDef_Big03(csvLogicLayout, csvVisualLayout);
    }
    LevelDef_Big03(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // Same enemy cap lookup as the other layouts, under this class's ID.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Defend;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DefendAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        specificMapBorders = new Vector2Int(17, 15);
        // With x above y, the side offset is the one set.
        sideOffsetFogStartingPoint = new Vector2Int(1, 1);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}
