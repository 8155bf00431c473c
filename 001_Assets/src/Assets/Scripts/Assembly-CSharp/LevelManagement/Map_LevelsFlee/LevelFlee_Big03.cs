/*
 * Configures the LevelFlee_Big03 flee level on top of the two CSV layouts passed to LevelLayout.
 * It uses map borders of 15 by 20 and a fog start offset of 3, 2 along the height.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelFlee_Big03 : LevelLayout
{
	public const string _ID = "LevelFlee_Big03";

	public static LevelLayout New()
	{
		return LevelLayout.New("LevelFlee_Big03");
	}

	public static LevelFlee_Big03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelFlee_Big03(csvLogicLayout, csvVisualLayout);
	}

	private LevelFlee_Big03(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
		: base("LevelFlee_Big03", csvLogicLayout, csvVisualLayout)
	{
		// The enemy cap comes from MasterController's act settings, looked up by this level's ID,
		// so that singleton must exist before construction.
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, base.ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.Flee;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new FleeObjective()
		};
		minDestObs = 200;
		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);
		specificMapBorders = new Vector2Int(15, 20);
		heightOffsetFogStartingPoint = new Vector2Int(3, 2);
		// Fetches the Ostadium landmark from RepresentationPool.instance and appends it to the
		// inherited landmark list rather than replacing the list.
		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}
