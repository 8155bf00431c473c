/*
 * Four combat layouts with the DestroyObjective objective, each ending on either of two
 * conditions: all player units have died or all objectives are destroyed. Each class is built only
 * through its static New(csvLogicLayout, csvVisualLayout), because its constructor is private,
 * while the parameterless New passes the class's _ID to LevelLayout.New instead. The constructors
 * share the enemy cap lookup, the obstacle values and the Ostadium landmark. They differ only in
 * borders and fog offset: Sm02 and Sm04 set them, while Sm01 and Sm03 keep what the base class
 * leaves.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Destroy-objective layout that sets no borders or fog offset of its own.
/// </summary>
public class LevelDeObj_Sm01 : LevelLayout
{
    public const string _ID = "LevelDeObj_Sm01";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Sm01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Sm01(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Sm01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // The enemy cap is looked up under ID in the map settings dictionary, read after the base
        // constructor has run with _ID, and is cast to int.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Added to landmarkTypesParameters as the base constructor left it, with the same name
        // given to both the representation lookup and the config.
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Same setup as Sm01 apart from its borders and side fog offset.
/// </summary>
public class LevelDeObj_Sm02 : LevelLayout
{
    public const string _ID = "LevelDeObj_Sm02";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Sm02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Sm02(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Sm02(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Borders (12, 10) go with a side fog offset. In every layout here and in the defend
        // layouts, borders whose x is above y use sideOffsetFogStartingPoint and the others use
        // heightOffsetFogStartingPoint.
        specificMapBorders = new Vector2Int(12, 10);
        sideOffsetFogStartingPoint = new Vector2Int(1, 1);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Same setup as Sm01, with no borders or fog offset.
/// </summary>
public class LevelDeObj_Sm03 : LevelLayout
{
    public const string _ID = "LevelDeObj_Sm03";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Sm03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Sm03(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Sm03(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Same as Sm02 except that the borders have y above x.
/// </summary>
public class LevelDeObj_Sm04 : LevelLayout
{
    public const string _ID = "LevelDeObj_Sm04";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Sm04 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Sm04(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Sm04(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // With y above x, the fog offset goes on height instead of the side.
        specificMapBorders = new Vector2Int(10, 12);
        heightOffsetFogStartingPoint = new Vector2Int(1, 1);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}
