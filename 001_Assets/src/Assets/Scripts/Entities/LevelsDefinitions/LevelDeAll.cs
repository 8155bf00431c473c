/*
 * Declares fourteen destroy-all level layouts in small, medium and big groups. Each is a
 * LevelLayout subclass with an _ID constant, two static factories and a private constructor.
 * Construction passes the ID and two CSV text assets to the base constructor. The body then reads
 * the enemy cap for that ID from the act settings table on the MasterController singleton, sets
 * the objective, replaces the end conditions, fixes the obstacle parameters and appends the
 * Ostadium landmark taken from RepresentationPool. Eight of the layouts also set explicit map
 * borders and either a side or a height fog offset. Both singletons must be live before any of
 * these constructors runs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// First small layout. It sets no border or fog override, so those fields keep whatever the base
/// constructor leaves in them.
/// </summary>
public class LevelDeAll_Sm01 : LevelLayout
{
	/// <summary>
	/// This key goes both to the base constructor and to LevelLayout.New, so renaming it changes
	/// what either creation path receives.
	/// </summary>
	public const string _ID = "LevelDeAll_Sm01";

	/// <summary>
	/// The new modifier hides the inherited static New, and the call forwards to the base factory
	/// by ID. The result is typed as LevelLayout, so a caller needing the subclass type must cast.
	/// </summary>
	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	/// <summary>
	/// This overload skips the base factory and builds the layout straight from the two CSV assets.
	/// It is the only public route to the private constructor.
	/// </summary>
	public static LevelDeAll_Sm01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Sm01(csvLogicLayout, csvVisualLayout);
	}

	/// <summary>
	/// The base constructor runs before this body with _ID and both CSV assets. The Add on
	/// landmarkTypesParameters at the end of the body needs that list to exist by then.
	/// </summary>
	private LevelDeAll_Sm01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		// Reads the stat at index 1 from this level's entry in mapSettingsActsDictionary, keyed by
		// ID, and casts it to int. The MasterController singleton and its table must already be
		// loaded.
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		// Replaces any list set earlier with a fresh list of exactly two conditions.
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		// Every layout in this file uses the same minDestObs of 200 and obstacle values of 199 and
		// 200, so a change meant for all levels must be repeated in each class.
		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		// One literal serves both as the pool lookup key and as the name stored in the config, so
		// editing only one of the two makes them disagree.
		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// Second small layout. Its constructor matches LevelDeAll_Sm01 step for step apart from the ID.
/// </summary>
public class LevelDeAll_Sm02 : LevelLayout
{
	public const string _ID = "LevelDeAll_Sm02";

	/// <summary>
	/// As in LevelDeAll_Sm01, this hiding New returns the base-typed result of LevelLayout.New.
	/// </summary>
	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Sm02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Sm02(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Sm02(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// Third small layout, and the only small one that sets explicit borders and a fog offset.
/// </summary>
public class LevelDeAll_Sm03 : LevelLayout
{
	public const string _ID = "LevelDeAll_Sm03";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Sm03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Sm03(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Sm03(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		// Square 12 by 12 border override, applied after the base constructor has run.
		specificMapBorders = new Vector2Int(12, 12);
		// Sets only the side fog offset and leaves heightOffsetFogStartingPoint alone. Every
		// layout here sets one of the two, never both.
		sideOffsetFogStartingPoint = new Vector2Int(0, 2);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// Fourth small layout, with the same settings as LevelDeAll_Sm01.
/// </summary>
public class LevelDeAll_Sm04 : LevelLayout
{
	public const string _ID = "LevelDeAll_Sm04";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Sm04 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Sm04(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Sm04(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// Fifth small layout, with the same settings as LevelDeAll_Sm01.
/// </summary>
public class LevelDeAll_Sm05 : LevelLayout
{
	public const string _ID = "LevelDeAll_Sm05";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Sm05 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Sm05(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Sm05(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// Sixth small layout, again without border or fog overrides.
/// </summary>
public class LevelDeAll_Sm06 : LevelLayout
{
	public const string _ID = "LevelDeAll_Sm06";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Sm06 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Sm06(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Sm06(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// First medium layout. Like the small layouts without overrides, it leaves map borders to the base
/// constructor.
/// </summary>
public class LevelDeAll_Md01 : LevelLayout
{
	public const string _ID = "LevelDeAll_Md01";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Md01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Md01(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Md01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// Second medium layout, the first medium one to override borders.
/// </summary>
public class LevelDeAll_Md02 : LevelLayout
{
	public const string _ID = "LevelDeAll_Md02";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Md02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Md02(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Md02(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		// Non-square 13 by 15 border, paired with a side fog offset of 1 on both axes.
		specificMapBorders = new Vector2Int(13, 15);
		sideOffsetFogStartingPoint = new Vector2Int(1, 1);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// Third medium layout. Its border has a larger x than y, the reverse of LevelDeAll_Md02.
/// </summary>
public class LevelDeAll_Md03 : LevelLayout
{
	public const string _ID = "LevelDeAll_Md03";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Md03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Md03(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Md03(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		specificMapBorders = new Vector2Int(15, 11);
		// Side fog offset of 2 on both axes, the largest side offset among the medium layouts.
		sideOffsetFogStartingPoint = new Vector2Int(2, 2);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// Fourth medium layout, and the first in this file to use the height fog offset instead of the
/// side one.
/// </summary>
public class LevelDeAll_Md04 : LevelLayout
{
	public const string _ID = "LevelDeAll_Md04";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Md04 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Md04(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Md04(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		specificMapBorders = new Vector2Int(12, 15);
		// The height fog offset of (1, 2) replaces the side offset used by the preceding override
		// layouts.
		heightOffsetFogStartingPoint = new Vector2Int(1, 2);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// First big layout. Its 16 by 13 border is paired with a side fog offset.
/// </summary>
public class LevelDeAll_Big01 : LevelLayout
{
	public const string _ID = "LevelDeAll_Big01";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Big01 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Big01(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Big01(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		specificMapBorders = new Vector2Int(16, 13);
		sideOffsetFogStartingPoint = new Vector2Int(1, 2);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// Second big layout. It uses the height fog offset, like LevelDeAll_Md04.
/// </summary>
public class LevelDeAll_Big02 : LevelLayout
{
	public const string _ID = "LevelDeAll_Big02";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Big02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Big02(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Big02(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		// At 18, this border has the largest y value in the file.
		specificMapBorders = new Vector2Int(14, 18);
		heightOffsetFogStartingPoint = new Vector2Int(2, 2);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// Third big layout, with a 17 by 14 border and side fog offset (2, 1).
/// </summary>
public class LevelDeAll_Big03 : LevelLayout
{
	public const string _ID = "LevelDeAll_Big03";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Big03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Big03(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Big03(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		specificMapBorders = new Vector2Int(17, 14);
		sideOffsetFogStartingPoint = new Vector2Int(2, 1);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}

/// <summary>
/// Fourth big layout, with a 15 by 17 border and a height fog offset.
/// </summary>
public class LevelDeAll_Big04 : LevelLayout
{
	public const string _ID = "LevelDeAll_Big04";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelDeAll_Big04 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelDeAll_Big04(csvLogicLayout, csvVisualLayout);
	}

	private LevelDeAll_Big04(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};

		minDestObs = 200;

		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);

		specificMapBorders = new Vector2Int(15, 17);
		// Height fog offset of 1 on both axes, the smallest height offset set in this file.
		heightOffsetFogStartingPoint = new Vector2Int(1, 1);

		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}
