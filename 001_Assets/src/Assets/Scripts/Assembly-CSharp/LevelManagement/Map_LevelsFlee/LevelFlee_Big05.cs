/*
 * Configures the LevelFlee_Big05 flee level from two CSV text assets, with a flee objective,
 * obstacle settings and an Ostadium landmark. It sets no map borders or fog offsets, so those stay
 * as LevelLayout leaves them.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelFlee_Big05 : LevelLayout
{
	public const string _ID = "LevelFlee_Big05";

	public static LevelLayout New()
	{
		return LevelLayout.New("LevelFlee_Big05");
	}

	public static LevelFlee_Big05 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelFlee_Big05(csvLogicLayout, csvVisualLayout);
	}

	/// <summary>
	/// Public, so callers may build it without going through New; either way the base constructor
	/// runs before the body.
	/// </summary>
	public LevelFlee_Big05(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
		: base("LevelFlee_Big05", csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, base.ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.Flee;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new FleeObjective()
		};
		minDestObs = 200;
		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);
		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}
