/*
 * Wide scorpion variant that weighs a target by the characters around it.
 */
using Characters;
using Characters.Enemies;
using UnityEngine;

public class EnemyLogicScorpionWide : EnemyLogicScorpionBase
{
    /// <summary>
    /// Counts the objective tile's neighbours that hold a character; the objective's own tile is
    /// not counted, so two adjacent characters give 2.
    /// </summary>
    protected override int GetCharactersForWeight(IDamageable _myObjective, EnemyBehaviour _myself)
    {
        int charactersInPath = 0;

        for (int i = 0; i < _myObjective.GetTileBehaviour().myEntity.neighbours.Count; i++)
        {
            if (_myObjective.GetTileBehaviour().myEntity.neighbours[i].myEntity.CharacterInTile != null)
            {
                charactersInPath++;
            }
        }

        return charactersInPath;
    }

    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicScorpionWide();
    }
}
