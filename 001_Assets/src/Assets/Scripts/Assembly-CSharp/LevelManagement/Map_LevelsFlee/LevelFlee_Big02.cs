/*
 * Builds the LevelFlee_Big02 flee level from a logic CSV and a visual CSV. It then sets a flee
 * objective, obstacle settings, fixed map borders of 19 by 25, a fog start height offset of 1, 1
 * and one landmark.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelFlee_Big02 : LevelLayout
{
	public const string _ID = "LevelFlee_Big02";

	public static LevelLayout New()
	{
		return LevelLayout.New("LevelFlee_Big02");
	}

	public static LevelFlee_Big02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelFlee_Big02(csvLogicLayout, csvVisualLayout);
	}

	/// <summary>
	/// Private, so other code creates it through New. The base call runs first, so base.ID is
	/// already set when the body reads it.
	/// </summary>
	private LevelFlee_Big02(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
		: base("LevelFlee_Big02", csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, base.ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.Flee;
		// The level ends when every player unit has died or when the flee objective is met.
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new FleeObjective()
		};
		minDestObs = 200;
		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);
		specificMapBorders = new Vector2Int(19, 25);
		heightOffsetFogStartingPoint = new Vector2Int(1, 1);
		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}
