/*
 * Sets up the BossFight1_03 boss level on top of its two CSV layouts. The level ends when the boss
 * is destroyed or every player unit has died.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossFight1_03 : LevelLayout
{
	public const string _ID = "BossFight1_03";

	public static LevelLayout New()
	{
		return LevelLayout.New("BossFight1_03");
	}

	public static BossFight1_03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new BossFight1_03(csvLogicLayout, csvVisualLayout);
	}

	private BossFight1_03(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
		: base("BossFight1_03", csvLogicLayout, csvVisualLayout)
	{
		// The enemy cap is read from MasterController's act settings by the ID the base
		// constructor set, so the MasterController singleton must already exist.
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
