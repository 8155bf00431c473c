/*
 * Defines a set of LevelLayout subclasses, one per level layout, that differ only in the settings
 * their constructors write into inherited fields. Every class has two static New overloads. The
 * parameterless one hands the class's _ID string to LevelLayout.New. The two-argument one is the
 * only way to build the class directly, because the constructor is private. Each constructor first
 * passes _ID and both CSV TextAssets to the base constructor, then reads the enemy cap from the
 * MasterController act settings by ID, pairs an objective with its end conditions, and registers
 * one landmark fetched from RepresentationPool. If either singleton accessor yields null at
 * construction time, the constructor throws a NullReferenceException.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A destroy-objective layout that sets no map borders or fog offsets, so those inherited fields
/// keep whatever value they hold after the base constructor.
/// </summary>
public class LevelDeObj_Md01 : LevelLayout
{
    /// <summary>
    /// Key handed to both the base constructor and LevelLayout.New; because it is const, the static
    /// New below can use it without an instance, and every class in this file repeats this pattern
    /// with its own value.
    /// </summary>
    public const string _ID = "LevelDeObj_Md01";
    /// <summary>
    /// Returns the base type; resolving the key into a layout is left entirely to LevelLayout.New,
    /// so the only thing this class contributes here is which key is passed.
    /// </summary>
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    /// <summary>
    /// This overload returns the concrete type; the constructor has no access modifier and so is
    /// private, which makes this the only way for code outside the class to create one.
    /// </summary>
    public static LevelDeObj_Md01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Md01(csvLogicLayout, csvVisualLayout);
    }
    /// <summary>
    /// C# runs the base constructor before this body, so every field assigned below overwrites
    /// anything the base set, and the ID read below is whatever the base left in that inherited
    /// member after receiving _ID.
    /// </summary>
    LevelDeObj_Md01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        // The enemy cap is looked up in the act settings dictionary by this layout's ID, with the
        // argument 1, and cast to int; that dictionary must already be filled on the
        // MasterController instance, because this is the only place the value is read for the
        // instance.
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        // The objective and the end-condition list are set as a pair: destroy layouts use
        // DestroyObjective with DestroyAllObjectives, and the flee layouts further down use Flee
        // with FleeObjective.
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        // A new list and new condition objects are created for each instance, so no two layouts
        // share them; AllPlayerUnitsHaveDied is the first entry in every class in this file.
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        // Every class in this file uses 200 here and the pair 199, 200 below, so a change meant
        // for all layouts has to be repeated in each constructor.
        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Add appends to the inherited collection instead of replacing it, so entries present
        // after the base constructor stay; the same string goes both to RepresentationPool and to
        // the config, and every class makes this identical call.
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

/// <summary>
/// Identical in every setting to LevelDeObj_Md01; only _ID differs, so the enemy cap row and the
/// CSV assets passed in are what set the two apart.
/// </summary>
public class LevelDeObj_Md02 : LevelLayout
{
    public const string _ID = "LevelDeObj_Md02";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Md02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Md02(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Md02(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelDeObj_Md03 : LevelLayout
{
    public const string _ID = "LevelDeObj_Md03";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Md03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Md03(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Md03(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Replaces the inherited map borders for this layout only; classes that skip this line
        // keep the value left by the base constructor.
        specificMapBorders = new Vector2Int(15, 12);
        // Across this file, layouts whose borders have x greater than y set
        // sideOffsetFogStartingPoint, and those with y greater than x set
        // heightOffsetFogStartingPoint; here 15 by 12 has x ahead, so the side offset is the one
        // set and the height offset keeps its inherited value.
        sideOffsetFogStartingPoint = new Vector2Int(1, 2);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelDeObj_Md04 : LevelLayout
{
    public const string _ID = "LevelDeObj_Md04";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Md04 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Md04(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Md04(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Borders 15 by 10 with side offset 2, 3 match LevelDeObj_Md06 exactly, so these two
        // layouts differ only by ID.
        specificMapBorders = new Vector2Int(15, 10);
        sideOffsetFogStartingPoint = new Vector2Int(2, 3);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelDeObj_Md05 : LevelLayout
{
    public const string _ID = "LevelDeObj_Md05";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Md05 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Md05(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Md05(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        specificMapBorders = new Vector2Int(13, 16);
        // With borders 13 by 16, y exceeds x, so only the height fog offset is set here and
        // sideOffsetFogStartingPoint keeps its inherited value.
        heightOffsetFogStartingPoint = new Vector2Int(2, 1);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelDeObj_Md06 : LevelLayout
{
    public const string _ID = "LevelDeObj_Md06";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Md06 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Md06(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Md06(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Same literals as LevelDeObj_Md04; each constructor holds its own copy, so editing one
        // does not change the other.
        specificMapBorders = new Vector2Int(15, 10);
        sideOffsetFogStartingPoint = new Vector2Int(2, 3);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelDeObj_Md07 : LevelLayout
{
    public const string _ID = "LevelDeObj_Md07";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Md07 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Md07(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Md07(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Borders 15 by 17 put y ahead of x, so the height offset is set, at 1, 1, and the side
        // offset is left untouched.
        specificMapBorders = new Vector2Int(15, 17);
        heightOffsetFogStartingPoint = new Vector2Int(1, 1);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelDeObj_Md08 : LevelLayout
{
    public const string _ID = "LevelDeObj_Md08";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Md08 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Md08(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Md08(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Borders 14 by 12 put x ahead of y, so the side offset is set; its value 1, 1 is the same
        // as in LevelDeObj_Big03.
        specificMapBorders = new Vector2Int(14, 12);
        sideOffsetFogStartingPoint = new Vector2Int(1, 1);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelDeObj_Big01 : LevelLayout
{
    public const string _ID = "LevelDeObj_Big01";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Big01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Big01(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Big01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // At 11 the x border is the smallest among the destroy layouts, and the height offset of
        // 3, 3 is the largest offset any destroy layout in this file sets.
        specificMapBorders = new Vector2Int(11, 17);
        heightOffsetFogStartingPoint = new Vector2Int(3, 3);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelDeObj_Big02 : LevelLayout
{
    public const string _ID = "LevelDeObj_Big02";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Big02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Big02(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Big02(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Borders 12 by 14 still have y greater than x, if only by 2, so this layout follows the
        // height-offset side of the pattern.
        specificMapBorders = new Vector2Int(12, 14);
        heightOffsetFogStartingPoint = new Vector2Int(1, 1);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelDeObj_Big03 : LevelLayout
{
    public const string _ID = "LevelDeObj_Big03";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Big03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Big03(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Big03(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Borders 16 by 14 put x ahead, so the side offset is set to 1, 1 and the height offset
        // keeps its inherited value.
        specificMapBorders = new Vector2Int(16, 14);
        sideOffsetFogStartingPoint = new Vector2Int(1, 1);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelDeObj_Big04 : LevelLayout
{
    public const string _ID = "LevelDeObj_Big04";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelDeObj_Big04 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelDeObj_Big04(csvLogicLayout, csvVisualLayout);
    }
    LevelDeObj_Big04(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.DestroyObjective;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new DestroyAllObjectives() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Borders 16 by 12 put x ahead, so the side offset is set, here 2, 2.
        specificMapBorders = new Vector2Int(16, 12);
        sideOffsetFogStartingPoint = new Vector2Int(2, 2);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelFlee_Sm01 : LevelLayout
{
    public const string _ID = "LevelFlee_Sm01";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelFlee_Sm01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelFlee_Sm01(csvLogicLayout, csvVisualLayout);
    }
    LevelFlee_Sm01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        // Flee layouts change only the objective and the second end condition compared with the
        // destroy layouts; the obstacle numbers and the landmark stay the same.
        myObjective = RunNodeTypeCombat.ObjectiveType.Flee;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new FleeObjective() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // At 9 by 21 these borders have the smallest x and largest y set anywhere in this file,
        // and the height offset of 6, 6 is the largest fog offset given here.
        specificMapBorders = new Vector2Int(9, 21);
        heightOffsetFogStartingPoint = new Vector2Int(6, 6);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelFlee_Sm02 : LevelLayout
{
    public const string _ID = "LevelFlee_Sm02";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelFlee_Sm02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelFlee_Sm02(csvLogicLayout, csvVisualLayout);
    }
    /// <summary>
    /// Unlike LevelFlee_Sm01, this constructor sets no borders or fog offsets, so those fields keep
    /// the values they hold after the base constructor.
    /// </summary>
    LevelFlee_Sm02(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Flee;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new FleeObjective() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}
public class LevelFlee_Md01 : LevelLayout
{
    public const string _ID = "LevelFlee_Md01";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelFlee_Md01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelFlee_Md01(csvLogicLayout, csvVisualLayout);
    }
    /// <summary>
    /// This class and LevelFlee_Md02 through LevelFlee_Md04 have the same constructor body; only
    /// _ID differs, so the enemy cap read by ID is the only value that varies between them.
    /// </summary>
    LevelFlee_Md01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Flee;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new FleeObjective() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelFlee_Md02 : LevelLayout
{
    public const string _ID = "LevelFlee_Md02";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelFlee_Md02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelFlee_Md02(csvLogicLayout, csvVisualLayout);
    }
    /// <summary>
    /// Same body as LevelFlee_Md01; the settings lookup uses this class's own ID and does not share
    /// a key with it.
    /// </summary>
    LevelFlee_Md02(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Flee;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new FleeObjective() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelFlee_Md03 : LevelLayout
{
    public const string _ID = "LevelFlee_Md03";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelFlee_Md03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelFlee_Md03(csvLogicLayout, csvVisualLayout);
    }
    /// <summary>
    /// Same body as the other LevelFlee_Md classes; borders and fog offsets are left at their
    /// inherited values.
    /// </summary>
    LevelFlee_Md03(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Flee;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new FleeObjective() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelFlee_Md04 : LevelLayout
{
    public const string _ID = "LevelFlee_Md04";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelFlee_Md04 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelFlee_Md04(csvLogicLayout, csvVisualLayout);
    }
    /// <summary>
    /// Same body as the other LevelFlee_Md classes; any change meant for all of them has to be made
    /// in each of these constructors.
    /// </summary>
    LevelFlee_Md04(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Flee;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new FleeObjective() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}

public class LevelFlee_Big01 : LevelLayout
{
    public const string _ID = "LevelFlee_Big01";
    public static LevelLayout New()
    {
        return LevelLayout.New(_ID);
    }
    public static LevelFlee_Big01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        return new LevelFlee_Big01(csvLogicLayout, csvVisualLayout);
    }
    LevelFlee_Big01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
    {
        maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
        myObjective = RunNodeTypeCombat.ObjectiveType.Flee;
        conditionsToEndTheLevel = new List<LevelEndCondition> { new AllPlayerUnitsHaveDied(), new FleeObjective() };

        minDestObs = 200;
        destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

        // Borders 14 by 20 put y ahead of x, so the height offset is set, at 3, 3, the same value
        // as LevelDeObj_Big01.
        specificMapBorders = new Vector2Int(14, 20);
        heightOffsetFogStartingPoint = new Vector2Int(3, 3);
        landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
    }
}
