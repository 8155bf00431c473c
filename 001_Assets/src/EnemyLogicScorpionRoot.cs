/*
 * Reuses the scorpion base unchanged, and its inherited NewInstance returns
 * EnemyLogicScorpionBase.
 */
using Characters;
using UnityEngine;
using Characters.Enemies;

public class EnemyLogicScorpionRoot : EnemyLogicScorpionBase
{
    public EnemyLogicScorpionRoot() : base()
    {
    }
}
