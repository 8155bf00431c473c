/*
 * Configures boss level BossFight1_02. LevelLayout receives the ID and both CSV assets, then the
 * body sets the enemy cap, a boss objective, end conditions, obstacle values and a landmark.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossFight1_02 : LevelLayout
{
	public const string _ID = "BossFight1_02";

	public static LevelLayout New()
	{
		return LevelLayout.New("BossFight1_02");
	}

	public static BossFight1_02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new BossFight1_02(csvLogicLayout, csvVisualLayout);
	}

	/// <summary>
	/// Private, so only the New overload taking two text assets constructs it, after the base
	/// constructor has stored the ID.
	/// </summary>
	private BossFight1_02(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
		: base("BossFight1_02", csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, base.ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyBoss;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new DestroyBoss()
		};
		minDestObs = 200;
		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);
		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}
