/*
 * Configures the TutorialEndCombat level. It passes the two CSV assets to LevelLayout, then sets a
 * destroy-all goal, end conditions, obstacle settings and one landmark.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialEndCombat : LevelLayout
{
	public const string _ID = "TutorialEndCombat";

	public static LevelLayout New()
	{
		// Delegates to LevelLayout.New with this level's ID string.
		return LevelLayout.New("TutorialEndCombat");
	}

	public static TutorialEndCombat New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new TutorialEndCombat(csvLogicLayout, csvVisualLayout);
	}

	private TutorialEndCombat(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
		: base("TutorialEndCombat", csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, base.ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};
		minDestObs = 200;
		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);
		// RepresentationPool.instance must be set when this runs; otherwise calling
		// GetLandmarkRepresentation on it throws a NullReferenceException.
		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}
