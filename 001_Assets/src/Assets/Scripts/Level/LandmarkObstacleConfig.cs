/*
 * Pairs a landmark prefab with its landmark string; it carries no Serializable attribute.
 */
using UnityEngine;

public class LandmarkObstacleConfig
{
    public GameObject landmarkPrefab;
    public string landMarkString;

    public LandmarkObstacleConfig(GameObject _landmarkPrefab, string _landMarkString)
    {
        this.landmarkPrefab = _landmarkPrefab;
        this.landMarkString = _landMarkString;
    }
}
