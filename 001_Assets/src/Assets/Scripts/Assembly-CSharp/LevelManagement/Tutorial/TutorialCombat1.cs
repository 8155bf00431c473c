/*
 * Builds the TutorialCombat1 layout from a logic CSV and a visual CSV. It uses a destroy-all
 * objective, a 5 by 11 map border, a fog start height offset of 0, 6 and one Ostadium landmark.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialCombat1 : LevelLayout
{
	public const string _ID = "TutorialCombat1";

	public static LevelLayout New()
	{
		return LevelLayout.New("TutorialCombat1");
	}

	public static TutorialCombat1 New(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
	{
		return new TutorialCombat1(csvLogicLayout, csvVisualLayout);
	}

	/// <summary>
	/// Public, so code may construct it directly instead of using the New factories.
	/// </summary>
	public TutorialCombat1(TextAsset csvLogicLayout, TextAsset csvVisualLayout)
		: base("TutorialCombat1", csvLogicLayout, csvVisualLayout)
	{
		maxEnemiesInLevel = (int)ExcelCSVParser.RetrieveValueFromStatDictionary(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, base.ID, 1);
		myObjective = RunNodeTypeCombat.ObjectiveType.DestroyAll;
		// Play ends when either every player unit or every enemy unit has died.
		conditionsToEndTheLevel = new List<LevelEndCondition>
		{
			new AllPlayerUnitsHaveDied(),
			new AllEnemyUnitsHaveDied()
		};
		minDestObs = 200;
		destroyableObstaclesParameters = new DestroyableObstacleConfig(199, 200);
		specificMapBorders = new Vector2Int(5, 11);
		heightOffsetFogStartingPoint = new Vector2Int(0, 6);
		landmarkTypesParameters.Add(new LandmarkObstacleConfig(RepresentationPool.instance.GetLandmarkRepresentation("Ostadium"), "Ostadium"));
	}
}
