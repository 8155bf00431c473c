/*
 * Abstract base for a level layout. It holds an ID and logic and visual CSV assets, all fixed at
 * construction. It also holds tunable settings for the objective, obstacles, enemies, map borders,
 * fog offsets, end conditions and landmarks. Subclasses are built through the protected
 * constructor or the constructor delegate, and instances are fetched by ID from the layout
 * database singleton.
 */
using System.Collections.Generic;
using Entities.LevelsEnt;
using BraraVio.Unity.Runtime.Common;
using UnityEngine;

public abstract class LevelLayout
{
    public readonly string ID;
    public readonly TextAsset csvLogicLayout;
    public readonly TextAsset csvVisualLayout;
    public RunNodeTypeCombat.ObjectiveType myObjective;

    [Header("DESTROYABLEOBS")]
    public int minDestObs;
    public DestroyableObstacleConfig destroyableObstaclesParameters = null;
    public int maxEnemiesInLevel;
    public Vector2Int specificMapBorders; //width, height
    public Vector2Int heightOffsetFogStartingPoint;
    public Vector2Int sideOffsetFogStartingPoint;

    public List<LevelEndCondition> conditionsToEndTheLevel = new List<LevelEndCondition>();

    [Header("LANDMARKS")]
    public List<LandmarkObstacleConfig> landmarkTypesParameters = new List<LandmarkObstacleConfig>();


    /// <summary>
    /// Returns the layout stored in the database under this ID, or null when the lookup fails.
    /// </summary>
    protected static LevelLayout New(string id)
    {
        if (SingletonBehaviour<LevelLayoutDatabase>.Get().GetLayout(id, out var layout))
        {
            return layout;
        }

        return null;
    }


    protected LevelLayout(string id, TextAsset csvLogicLayout, TextAsset csvVisualLayout)
    {
        this.ID = id;
        this.csvLogicLayout = csvLogicLayout;
        this.csvVisualLayout = csvVisualLayout;
    }

    public delegate LevelLayout LevelLayoutConstructor(TextAsset csvLogicLayout, TextAsset csvVisualLayout);
}
