/*
 * Builds the BossFight2_02 boss layout. The constructor fills in the enemy cap from
 * MasterController's act settings, the boss objective and end conditions, obstacle values and one
 * landmark.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossFight2_02 : LevelLayout
{
	public const string _ID = "BossFight2_02";

	public static LevelLayout New()
	{
		return LevelLayout.New("BossFight2_02");
	}

	public static BossFight2_02 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new BossFight2_02(csvLogicLayout, csvVisualLayout);
	}

	private BossFight2_02(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
		: base("BossFight2_02", csvLogicLayout, csvVisualLayout)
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
		// Appends the Ostadium representation from RepresentationPool.instance to the inherited
		// landmark list, so the pool must be ready before construction.
		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}
