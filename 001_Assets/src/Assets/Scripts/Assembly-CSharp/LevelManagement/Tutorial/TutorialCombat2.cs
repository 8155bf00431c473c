/*
 * Sets up the TutorialCombat2 level from two CSV layouts, with a destroy-all objective, obstacle
 * values of 200 and 199, 200, and one Ostadium landmark. No borders or fog offsets are set here.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialCombat2 : LevelLayout
{
	public const string _ID = "TutorialCombat2";

	public static LevelLayout New()
	{
		return LevelLayout.New("TutorialCombat2");
	}

	public static TutorialCombat2 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new TutorialCombat2(csvLogicLayout, csvVisualLayout);
	}

	/// <summary>
	/// Private, so only the New overload taking two text assets builds it.
	/// </summary>
	private TutorialCombat2(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
		: base("TutorialCombat2", csvLogicLayout, csvVisualLayout)
	{
		// Reads the enemy cap from MasterController's act settings, keyed by the ID the base
		// constructor has already stored.
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, base.ID, 1);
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
