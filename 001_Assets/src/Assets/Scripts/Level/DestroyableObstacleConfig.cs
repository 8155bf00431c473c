/*
 * Serializable settings for destroyable obstacles: a spawn probability, limited to 1–100 in the
 * Inspector, and a maximum count.
 */
using UnityEngine;
using System;

[Serializable]
public class DestroyableObstacleConfig
{
    [Range(1, 100)]
    public int spawnProbability;
    public int maxDestObs;

    public DestroyableObstacleConfig(int spawnProbability, int maxDestObs)
    {
        this.spawnProbability = spawnProbability;
        this.maxDestObs = maxDestObs;
    }
}
