/*
 * Configures boss level BossFight3_03 from its logic and visual CSVs, with a destroy-boss goal,
 * two end conditions, obstacle values and an Ostadium landmark.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossFight3_03 : LevelLayout
{
	public const string _ID = "BossFight3_03";

	/// <summary>
	/// Passes just the ID to LevelLayout.New, while the two-asset overload constructs this type
	/// directly.
	/// </summary>
	public static LevelLayout New()
	{
		return LevelLayout.New("BossFight3_03");
	}

	public static BossFight3_03 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new BossFight3_03(csvLogicLayout, csvVisualLayout);
	}

	private BossFight3_03(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
		: base("BossFight3_03", csvLogicLayout, csvVisualLayout)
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
