/*
 * Builds a test level whose constructor sets exactly the same enemy cap lookup, DestroyAll
 * objective, two end conditions, obstacle values and Ostadium landmark as LevelDeAll_Sm01, with no
 * border or fog overrides. Only its ID differs, so the enemy cap is read from the settings entry
 * keyed by this ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelTest : LevelLayout
{
	public const string _ID = "LevelTest";

	public new static LevelLayout New()
	{
		return LevelLayout.New(_ID);
	}

	public static LevelTest New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new LevelTest(csvLogicLayout, csvVisualLayout);
	}

	private LevelTest(TextAsset csvLogicLayout, TextAsset csvVisualLayout) : base(_ID, csvLogicLayout, csvVisualLayout)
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
